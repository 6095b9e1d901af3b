using System;
using System.Collections;
using System.Xml;

namespace Mi.ApplicatinSettings
{

    /// <summary>
    /// 設定情報の基底クラス。作成した設定クラスに継承させて使用する。
    /// </summary>
    public class ApplicationSettingsBase
    {

        #region 初期化

        private int _Index;

        /// <summary>
        /// 設定値のインデックサ
        /// </summary>
        /// <param name="key">名前</param>
        /// <returns>値</returns>
        public object this[string key]
        {
            // Reads the table directly, so a key that was never set returns null. Unlike GetValue,
            // it does not register the key.
            get
            {
                return values[key];
            }
            // Adds the key if it is absent and overwrites it otherwise. There is no type check, so
            // any object can be stored and is later written through ConvertUtil.ToString.
            set
            {
                values[key] = value;
            }
        }

        /// <summary>
        /// 設定値保持用コレクション
        /// </summary>
        private Hashtable values = new Hashtable();

        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public ApplicationSettingsBase()
        {
            Reset();
        }

        /// <summary>
        /// 設定を一意に判別するためのコンストラクタ
        /// </summary>
        /// <param name="index">設定情報の取得先の順番</param>
        public ApplicationSettingsBase(int index)
        {
            // Index must be set before Read, because it picks which element with this class's tag
            // the object loads.
            Index = index;
            Reset();
        }
    	
        /// <summary>
        /// 設定を一意に判別するためのインデックス
        /// </summary>
        /// <example>
        /// 同じクラスで区別する場合には、このIndexを使う。
        /// 別なクラスで区別する場合には使わない。
        /// (Xmlの場合。)
        /// </example>
        public int Index
        {
            get
            {
                return _Index;
            }
            set
            {
                _Index = value;
            }
        }

        /// <summary>
        /// プロパティ名で値を取得する。
        /// 登録されていないプロパティ名の場合にはデフォルト値が返される。
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        /// <returns>値</returns>
        private object GetValue(string propertyName)
        {
            // A missing name is registered with its default value, so it is also written as an
            // element by the next SaveAdd.
            if (!values.ContainsKey(propertyName))
            {
                AddKey(propertyName);
            }
            return values[propertyName];
        }

        /// <summary>
        /// プロパティ名で値を登録する。
        /// 既に存在した場合には上書きされる。
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        /// <param name="value">値</param>
        private void SetValue(string propertyName, object value)
        {
            if (!values.ContainsKey(propertyName))
            {
                AddKey(propertyName);
            }
            values[propertyName] = value;
        }

        /// <summary>
        /// プロパティ名でデフォルト値を取得する。
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        /// <returns>値</returns>
        private object GetDefaultValue(string propertyName)
        {
            // Always null, so every key registered through AddKey starts as null.
            return null;
        }

        /// <summary>
        /// プロパティをキー文字列で取得する。
        /// </summary>
        /// <param name="key">プロパティ</param>
        /// <returns>プロパティ名</returns>
        private string GetKeyText(object key)
        {
            return ConvertUtil.ToString(key);
        }

        #endregion

        #region リセット
        /// <summary>
        /// 保持する設定情報をすべてリセットする。
        /// </summary>
        public void Reset()
        {
            values.Clear();
        }

        /// <summary>
        /// プロパティ名を設定値保持用コレクションに登録する。
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        private void AddKey(string propertyName)
        {
            Type t = GetType();
            t.GetMember(propertyName);
            // Hashtable.Add throws on a duplicate key, which is why both callers check ContainsKey
            // first.
            values.Add(propertyName, GetDefaultValue(propertyName));
        }
        #endregion

        #region Xmlで保存・読み込み
        /// <summary>
        /// 設定情報をXmlに保存する。
        /// </summary>
        /// <param name="fileName">保存先のファイル名</param>
        public void Save(string fileName)
        {
            // This builds a fresh document whose root is this object's element, so the file holds
            // exactly one settings object.
            XmlDocument doc = new XmlDocument();
            SaveAdd(doc, null);
            doc.Save(fileName);
        }

        /// <summary>
        /// 設定情報を、既に存在する<see cref="System.Xml.XmlDocument"/>オブジェクトに追加する。
        /// </summary>
        /// <param name="doc"><see cref="System.Xml.XmlDocument"/>オブジェクト</param>
        /// <param name="parentNode"><see cref="System.Xml.XmlNode"/>オブジェクト</param>
        /// <remarks>parentNode引数が<see langword="null"/>の場合はドキュメントのルートに追加する。</remarks>
        public void SaveAdd(System.Xml.XmlDocument doc, System.Xml.XmlNode parentNode)
        {
            // The tag is the runtime type name, which Read and Count search for. Two classes with
            // the same name share a tag.
            XmlNode node = doc.CreateElement(GetType().Name);

            if (parentNode == null)
            {
                doc.AppendChild(node);
            }
            else
            {
                parentNode.AppendChild(node);
            }

            // Hashtable order is unspecified, so child element order can change between saves.
            // Each key text must be a valid XML name, or CreateElement throws.
            foreach (object key in values.Keys)
            {
                XmlNode xn = doc.CreateElement(GetKeyText(key));
                xn.InnerText = ConvertUtil.ToString(values[key]);
                node.AppendChild(xn);
            }
        }

        /// <summary>
        /// 設定情報をXmlから読み込む。
        /// </summary>
        /// <param name="fileName">読み込み先のファイル名</param>
        public void Read(string fileName)
        {
            XmlDocument doc = new System.Xml.XmlDocument();
            // With no resolver, DTDs and external entities referenced by the file are not fetched.
            doc.XmlResolver = null;
            doc.Load(fileName);
            Read(doc);
        }

        /// <summary>
        /// 設定情報を既に存在するXmlDocumentオブジェクトから読み込む。
        /// </summary>
        /// <param name="doc">XmlDocumentオブジェクト</param>
        public void Read(XmlDocument doc)
        {
            // This matches the tag at any depth, in document order. An Index beyond the matches
            // gives null, and the current values then stay as they were.
            XmlNodeList nodes = doc.GetElementsByTagName(GetType().Name);
            XmlNode dataNode = nodes[Index];

            if (dataNode != null)
            {
                // Values come back as strings from InnerText, whatever type was saved. Keys absent
                // from the file keep their current value, since Read does not call Reset. Only
                // elements are keys; comments and other nodes are skipped.
                foreach (XmlNode node in dataNode.ChildNodes)
                {
                    if (node.NodeType == XmlNodeType.Element)
                        SetValue(node.Name, node.InnerText);
                }
            }
        }

        /// <summary>
        /// Xmlファイル内の個数を返す。
        /// </summary>
        /// <param name="fileName">Xmlファイル名</param>
        /// <returns>指定したXmlファイル内の個数</returns>
        public int Count(string fileName)
        {
            XmlDocument doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            doc.Load(fileName);
            XmlNodeList nodes = doc.GetElementsByTagName(GetType().Name);
            return nodes.Count;
        }
        #endregion
    }
}
