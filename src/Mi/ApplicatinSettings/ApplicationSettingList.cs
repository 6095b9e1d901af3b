/*
 * Keeps an ordered list of settings objects and numbers the objects of each type 0, 1, 2 in list
 * order. It saves and loads all of them in one XML file. Each entry's Index picks which of the
 * same-named elements in the file belongs to it, so Add, Insert, Remove and RemoveAt keep those
 * numbers current. Read rebuilds the list in two passes: it creates an object for each child
 * element name registered with TagAdd, then lets every object read its values from the document.
 * The class is also its own enumerator through MoveNext, Current and Reset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;


namespace Mi.ApplicatinSettings
{

    /// <summary>
    /// ApplicatinSettingSBaseを入れられるリスト
    /// </summary>
    public class ApplicationSettingList : IEnumerator
    {
        /// <summary>
        /// ApplicatinSettingsBaseを入れておくジェネリックリスト
        /// </summary>
        private IList<ApplicationSettingsBase> settings = new List<ApplicationSettingsBase>();

        #region インデクサ
        /// <summary>
        /// リストのインデクサ
        /// </summary>
        /// <param name="index">インデックス</param>
        public ApplicationSettingsBase this[int index]
        {
            get
            {
                return settings[index];
            }
            set
            {
                settings[index] = value;
            }
        }

        /// <summary>
        /// リストのインデクサ
        /// </summary>
        /// <param name="t">タイプ</param>
        /// <param name="index">インデックス</param>
        public ApplicationSettingsBase this[Type t, int index]
        {
            get
            {
                // Returns the entry that is the index-th (zero-based) of exactly type t in list
                // order, or null when there are fewer; subclasses of t do not count. For a list
                // [A, B, A], this[typeof(A), 1] is element 2.
                ApplicationSettingsBase ret = null;
                int j = -1;
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].GetType() == t)
                        j++;

                    if (j == index)
                    {
                        ret = settings[i];
                        break;
                    }
                }
                return ret;
            }
            set
            {
                // Same search as the getter; when no such entry exists, nothing is replaced.
                int j = -1;
                for (int i = 0; i < Count; i++)
                {
                    if (this[i].GetType() == t)
                        j++;

                    if (j == index)
                    {
                        settings[i] = value;
                        break;
                    }
                }
            }
        }


        #endregion





        #region ジェネリックリストで使用する拡張メソッド
        /// <summary>
        /// ジェネリックリストから今使用している列挙子の型を返す。
        /// </summary>
        /// <returns></returns>
        public IEnumerator<ApplicationSettingsBase> GetEnumerator()
        {
            return settings.GetEnumerator();
        }
        /// <summary>
        /// ジェネリックリストの最後に要素を追加する。
        /// </summary>
        /// <param name="item">要素タイプ</param>
        public void Add(ApplicationSettingsBase item)
        {
            // An appended item becomes the next number of its type; with two A entries already
            // present, a new A gets Index 2. Appending cannot change earlier numbers, so no full
            // renumbering is needed here.
            item.Index = TypeCount(item.GetType());
            settings.Add(item);
        }

        /// <summary>
        /// ジェネリックリストの全ての要素をクリアする。
        /// </summary>
        public void Clear()
        {
            settings.Clear();
        }

        /// <summary>
        /// ジェネリックリストに要素が含まれているかどうかを判定する。
        /// </summary>
        /// <param name="item">要素タイプ</param>
        /// <returns>含まれているかどうか</returns>
        public bool Contains(ApplicationSettingsBase item)
        {
            return settings.Contains(item);
        }

        /// <summary>
        /// ジェネリックリストの要素の配列をコピーする。
        /// </summary>
        /// <param name="array">配列先</param>
        /// <param name="arrayIndex">配列インデクス</param>
        public void CopyTo(ApplicationSettingsBase[] array, int arrayIndex)
        {
            settings.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// ジェネリックリストの要素数を返す。
        /// </summary>
        public int Count
        {
            get
            {
                return settings.Count;
            }
        }

        /// <summary>
        /// ジェネリックリストが読み込み専用かどうかを判定する。
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return settings.IsReadOnly;
            }
        }

        /// <summary>
        /// ジェネリックリスト上の要素のインデックスを得る。
        /// </summary>
        /// <param name="item">要素タイプ</param>
        /// <returns>インデックス</returns>
        public int IndexOf(ApplicationSettingsBase item)
        {
            return settings.IndexOf(item);
        }

        /// <summary>
        /// ジェネリックリスト上の要素をインデックスを指定して挿入する。
        /// </summary>
        /// <param name="index">挿入先インデックス</param>
        /// <param name="item">要素タイプ</param>
        public void Insert(int index, ApplicationSettingsBase item)
        {
            // Inserting shifts the later entries, so every Index is recomputed afterwards.
            settings.Insert(index, item);
            UpdateIndex();
        }

        /// <summary>
        /// ジェネリックリスト上の要素を削除する。
        /// </summary>
        /// <param name="item">要素タイプ</param>
        /// <returns>削除成功可否</returns>
        public bool Remove(ApplicationSettingsBase item)
        {
            // Renumbering runs even when the item was not found; ret tells the caller whether
            // anything was removed.
            bool ret = settings.Remove(item);
            UpdateIndex();
            return ret;
        }

        /// <summary>
        /// ジェネリックリストのインデックスを指定してリストの要素を削除する。
        /// </summary>
        /// <param name="index">インデックス</param>
        public void RemoveAt(int index)
        {
            settings.RemoveAt(index);
            UpdateIndex();
        }
        #endregion

        #region IEnumeratorメンバ

        /// <summary>
        /// 使用中の要素を返す
        /// </summary>
        public object Current
        {
            get
            {
                // Throws while _current is -1 or past the end, that is, before the first MoveNext
                // or after MoveNext has returned false.
                return settings[_current];
            }
        }

        /// <summary>
        /// Starts before the first element, at -1, so the first MoveNext gives element 0; Reset
        /// puts it back there.
        /// </summary>
        private int _current = -1;
        /// <summary>
        /// 次の要素が存在するならtrue、無いならfalseを返す
        /// </summary>
        public bool MoveNext()
        {
            // The cursor keeps advancing past the end, so later MoveNext calls go on returning
            // false until Reset.
            _current++;
            if (_current >= settings.Count)
                return false;
            else
                return true;
        }

        /// <summary>
        /// 要素のIndexプロパティを設定する
        /// </summary>
        private void UpdateIndex()
        {
            // Counts per type name while walking the list, so for [A, B, A, A] the Indexes become
            // 0, 0, 1, 2. Unlike TypeCount, it groups by Type.Name, so two types with the same
            // name share one count.
            Hashtable ht = new Hashtable();
            for (int i = 0; i < settings.Count; i++)
            {
                if (!ht.ContainsKey(settings[i].GetType().Name))
                {
                    ht.Add(settings[i].GetType().Name, 0);
                }
                settings[i].Index = ConvertUtil.ToInteger(ht[settings[i].GetType().Name]);
                ht[settings[i].GetType().Name] = settings[i].Index + 1;
            }
        }


        /// <summary>
        /// 設定を初期化する。
        /// </summary>
        public void Reset()
        {
            // This also serves as IEnumerator.Reset. It clears each setting's values and rewinds
            // _current.
            _current = -1;
            for (int i = 0; i < settings.Count; i++)
            {
                settings[i].Reset();
            }
        }

        /// <summary>
        /// 設定情報をXmlに保存する。
        /// </summary>
        /// <param name="fileName">保存先のファイル名</param>
        public void Save(string fileName)
        {
            // The root element is named after this class, and each setting appends its own element
            // under it in list order. Read looks for the same root name.
            XmlDocument doc = new XmlDocument();
            XmlNode root = doc.CreateElement(GetType().Name);
            doc.AppendChild(root);

            for (int i = 0; i < settings.Count; i++)
            {
                settings[i].SaveAdd(doc, root);
            }

            doc.Save(fileName);
        }

        /// <summary>
        /// 設定情報をXmlから読み込む。
        /// </summary>
        /// <param name="fileName">読み込み先のファイル名</param>
        public void Read(string fileName)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(fileName);
            // Only the first element with this class's name serves as the root.
            XmlNodeList nodes = doc.GetElementsByTagName(GetType().Name);

            // The list is emptied before loading, so entries added earlier are replaced by what
            // the file holds.
            settings.Clear();
            if (nodes != null && nodes.Count > 0)
            {
                for (int i = 0; i < nodes[0].ChildNodes.Count; i++)
                {
                    XmlNode node = nodes[0].ChildNodes[i];
                    // Element names not registered with TagAdd are skipped. Each known name
                    // creates an object through its parameterless constructor, and Add gives it
                    // the next Index for its type.
                    if (TagType.ContainsKey(node.Name))
                    {
                        Type t = (Type)TagType[node.Name];
                        ApplicationSettingsBase setting = (ApplicationSettingsBase)System.Activator.CreateInstance(t);
                        Add(setting);
                    }
                }
            }

            // Values are read in a second pass, after every object exists, so each Index is final
            // and selects the matching same-named element in the document.
            for (int i = 0; i < settings.Count; i++)
            {
                settings[i].Read(doc);
            }
        }

        private Hashtable TagType = new Hashtable();

        /// <summary>
        /// Counts entries whose type is exactly t; Add uses the result as the next Index.
        /// </summary>
        public int TypeCount(System.Type t)
        {
            int ret = 0;
            foreach (ApplicationSettingsBase a in settings)
            {
                if (a.GetType() == t)
                    ret++;
            }
            return ret;
        }

        /// <summary>
        /// Xmlファイル内の個数を返す。
        /// </summary>
        /// <param name="fileName">Xmlファイル名</param>
        /// <returns>指定したXmlファイル内の個数</returns>
        public int TypeCount(string fileName, System.Type t)
        {
            XmlDocument doc = new System.Xml.XmlDocument();
            doc.XmlResolver = null;
            doc.Load(fileName);
            // GetElementsByTagName finds matching elements anywhere in the file, not only under
            // this class's root, and all of them are counted.
            XmlNodeList nodes = doc.GetElementsByTagName(t.Name);
            
            int ret = 0;
            foreach (XmlNode node in nodes)
            {
                if (node.Name == t.Name)
                {
                    ret++;
                }
            }
            return ret;
        }
        #endregion

        public void TagAdd(System.Type t)
        {
            // Maps an element name to the type that Read creates for it, so it must be called
            // before Read. Hashtable.Add throws ArgumentException when a type with the same name
            // is added twice.
            TagType.Add(t.Name, t);
        }
    }

}
