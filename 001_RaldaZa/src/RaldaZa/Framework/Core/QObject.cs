using RaldaZa.Framework.Serialization;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.ComponentModel;
using System.Linq;
using System.Text;
using RaldaZa.Framework.Core.Security;
using System.Xml.Linq;
using App.PackIO;
using App.PackReader;

namespace RaldaZa.Framework.Core
{
    // 存储和几何图形无关。统一调用XDocSerializer 处理成员对象及成员组的自动创建和连接。

    /// <summary>
    /// QObject 是可序列化的基类，可以用来继承出自己需要用的对象。它提供了读写文件并存储的基本方法
    /// </summary>

    [Serializable]
    public partial class QObject : ISetOwner, IGetOwner, ISerializerAop
    {
        public QObject()
        {
        }

        /// <summary>
        /// 构造时可以指定它是那个对象的成员,便于此QObject对象关联存储等。
        /// </summary>
        /// <param name="owner">拥有这个对象的某个对象</param> 
        public QObject(object owner)
        {
            _owner = owner;
        }

        public virtual void OnItemNew()
        {
        }

        public virtual void OnItemAdded()
        {
        }

        public virtual void OnItemRemoved()
        {
        }

    #region ---[Internal Function]---

        public static bool IsSerializeringOrDeSerializering()
        {
            return XDocSerializer.IsSerializeringOrDeSerializering;
        }

        // 获得  Owner 成员对像。
        // (若 Owner 对象下的成员组为IList ,则返回 其所属 IList 的 Owner)

        public object GetOwner()
        {
            if (_owner != null) 
            {
                if (_owner is IQList)
                    return (_owner as IQList).GetOwner();

                return _owner;
            }
            return null;
        }

        public object GetRoot2()
        {
            return this.GetProperties().GetPropertyValue("Parent");
        }

        public int Depth()
        {
            int ident = 0;
            var obj = this as object;
            while (obj != null)
            {
                object parent = obj.GetPropertyValue("Parent");
                if (parent != null)
                {
                    obj = parent;
                    ident += 1;
                }
                else
                    return ident;
            }

            return ident;
        }

        public string ObjPath(string spliter = "\\")
        {
            var obj = GetOwner();

            if (obj == null)
                return "";
            if (obj is IQList)
                obj = ((IQList)obj).GetOwner();
            if (!(obj is QObject))
                return "";

            var objx = (QObject)obj;
            return objx.ObjPath(spliter) + spliter + objx.GetPropertyValueAs<string>("Name");
        }

    #endregion

        // 获得指定成员对象的值。

        public string GetPropertyValueAsString(string name)
        {
            var objval = GetPropertyValue(name);

            if (objval == null)
                return null;
            else
                return objval.ToString();
        }

        public TValue GetPropertyValueAs<TValue>(string name, TValue defValue = default(TValue))
        {
            var objval = this.GetProperties().GetPropertyValue(name);

            if (objval == null)
                return defValue;

            return (TValue)objval;
        }

        public bool GetPropertyValueAs<TValue>(string name, out TValue newvalue)
        {
            var objval = this.GetProperties().GetPropertyValue(name);

            if (objval == null)
            {
                newvalue = default(TValue);
                return false;
            }
            else
            {
                newvalue = (TValue)objval;
                return true;
            }
        }

        /// <summary>
        /// 获得2次额外附加的对象。如果未实现则返回null简单标记性使用。
        /// </summary>
        /// <param name="name">名称</param>
        public virtual object GetExtPropValue(string name)
        {
            return null;
        }

        /// <summary>
        /// 获得2次额外附加的对象。如果未实现则返回false简单标记性使用。
        /// </summary>
        /// <param name="name">名称</param>
        public virtual bool GetExtPropValue(string name, ref object value)
        {
            return false;
        }

        public TValue GetExtPropValueAs<TValue>(string name)
        {
            var objval = this.GetExtPropValue(name);

            if (objval == null)
                return default(TValue);

            return (TValue)objval;
        }

        /// <summary>
        /// 获得指定名称的属性的值。
        /// </summary>
        /// <param name="name">名称</param>
        public object GetPropertyValue(string name)
        {
            return this.GetProperties().GetPropertyValue(name);
        }

        public bool GetPropertyValue(string name, ref object ret)
        {
            return this.GetProperties().GetPropertyValue(name, ref ret);
        }

        public bool HasProperty(string name)
        {
            return this.GetProperties().GetProperty(name) != null;
        }

        /// <summary>
        /// 设置2次额外附加的对象。如果未实现则返回false。
        /// </summary>
        /// <param name="name">名称</param>
        public virtual bool SetExPropValue(string name, object value)
        {
            return false;
        }

        public bool SetPropertyValue(string name, object value)
        {
            return this.GetProperties().SetPropertyValue(name, value);
        }

        public int GenerateThisOwnerListMaxIdent(string propname)
        {
            try             //有的成员list的Ident为string类型读取出错，暂时保护下。
            {
                QObject parent = this.ParentAsQObject();
                if (parent == null)
                    return 1;
                IEnumerable objs = parent.GetPropertyValue(propname) as IEnumerable;
                int maxid = 0;
                foreach (QObject obj in objs)
                {
                    int id = int.Parse(obj.GetPropertyValue("Ident").ToString());
                    maxid = maxid < id ? id : maxid;
                }
                return maxid + 1;

            }
            catch { return -1; }
        }


        /// <summary>
        /// 获得Owner的List集合对象。
        /// </summary>

        public IQList OwnerAsList()
        {
            return this._owner as IQList;
        }

        /// <summary>
        /// 类成员为IList时获得上级对象; 
        /// </summary>
        /// <returns></returns>

        public QObject ParentAsQObject()
        {
            return ParentAs<QObject>();
        }

        public TAsType ParentAs<TAsType>() where TAsType : class
        {
            return this.GetProperties().GetPropertyValue("Parent") as TAsType;
        }

        public TAsType Root2As<TAsType>() where TAsType : class
        {
            return this.GetProperties().GetPropertyValue("Root") as TAsType;
        }

        public TAsType OwnerAs<TAsType>()
        {
            return (TAsType)GetOwner();
        }

        /// <summary>
        /// 获得实现了IQParent的对象的Parent，否则返回null。
        /// </summary>
        /// <returns></returns>
        public object GetParent()
        {
            var parent = this as IQParent;
            return parent != null ? parent.Parent : null;
        }

        public TDest ReversalParent<TDest>(bool isSelf) where TDest : QObject
        {
            QObject p = (isSelf ? this : this.ParentAsQObject());
            while (p != null)
            {
                if (p is TDest)
                    return p as TDest;
                p = p.ParentAsQObject();
            }
            return null;
        }

        public void ReversalParent<TParent>(bool isSelf, Action<TParent> action) where TParent : QObject
        {
            QObject p = (isSelf ? this : this.ParentAsQObject());
            while (p != null)
            {
                if (p is TParent)
                {
                    action(p as TParent);
                    break;
                }
                p = p.ParentAsQObject();
            }
        }

        public void ReversalParent<TParent, TDest>(bool isSelf, Action<TDest> action) where TParent : QObject where TDest : QObject
        {
            QObject obj, pobj;
            TParent pp;
            if (isSelf)
            {
                obj = this;
                pobj = this.ParentAsQObject();
            }
            else
            {
                obj = this.ParentAsQObject();
                pobj = obj != null ? obj.ParentAsQObject() : null;
            }
            while (pobj != null)
            {
                if ((pp = pobj as TParent) != null)
                {
                    if (obj is TDest)
                    {
                        action(obj as TDest);
                        break;
                    }
                }
                obj = pobj;
                pobj = pobj.ParentAsQObject();
            }
        }

        public TDest ReversalParent<TDest>(bool isSelf, Func<TDest, bool> func) where TDest : QObject
        {
            QObject p = (isSelf ? this : this.ParentAsQObject());
            while (p != null)
            {
                if (p is TDest && func(p as TDest))
                    return p as TDest;
                p = p.ParentAsQObject();
            }
            return null;
        }
        public TDest ReversalParent<TParent, TDest>(bool isSelf, Func<TDest, bool> func)
            where TParent : QObject
            where TDest : QObject
        {
            QObject obj, pobj;
            if (isSelf)
            {
                obj = this;
                pobj = this.ParentAsQObject();
            }
            else
            {
                obj = this.ParentAsQObject();
                pobj = obj != null ? obj.ParentAsQObject() : null;
            }
            while (pobj != null)
            {
                if (pobj is TParent)
                {
                    TDest dest = obj as TDest;
                    if (dest != null && func(dest))
                        return dest;
                }
                obj = pobj;
                pobj = pobj.ParentAsQObject();
            }
            return null;
        }

        public void ReversalOwner<TDest>(bool isSelf, Action<TDest> func)
        {
            object p = (isSelf ? this : this.GetOwner());
            while (p != null)
            {
                if (p is TDest)
                {
                    func((TDest)p);
                    break;
                }
                if (p is QObject)
                    p = ((QObject)p).GetOwner();
                else
                    p = null;
            }
        }

        // 获得本对象的名称


        public virtual string GetName()
        {
            return "INER_OBJECT";
        }

        /// <summary>
        /// ReSetOwner： 指定在这个类型中查找包含自己的成员属性或 IQList 并将自己的关系重置到 当前这个新的指定的对象中去
        /// 两个对象联合使用得情况下用来 ReSetOwner. 但在代码互相调用最频繁的UI框架中谨慎使用。
        /// </summary>
        public virtual void ReSetOwner()
        {
            Type t = this.GetType();

            //e.g. Project类 包含 _MountingTypes ，如果是 _MountingTypes 构调用，将成员的_owner置为 _MountingTypes ，并将成员的 parent 设为Project.


            var mbrs = t.GetMembers(System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance); foreach (var item in mbrs)
            {
                if (Attribute.GetCustomAttribute(item, typeof(NonSerializedAttribute)) == null)
                    continue;

                var fieldinfo = item as System.Reflection.FieldInfo;
                if (fieldinfo == null)
                    break;

                object fieldvalue = fieldinfo.GetValue(this);

                InternalReSetLinks(fieldvalue as QObject, fieldinfo.FieldType);

            }
        }

        /// <summary>
        /// 将本身对象的 _owner 和所有下挂的对象的 _owner 设为null。
        /// </summary>
        public virtual void ReSetOwnerNull()
        {
            InternalReSetLinksNull(this, typeof(QObject));
        }

        public int RemoveThis()
        {
            this.BeforeDelete();
            return OwnerAsList().Remove(this);
        }

        public virtual void BeforeDelete()
        {
        }

        /// ============== Private&Static Functions ==============
        private static void InternalReSetLinks(QObject value, Type typeValue)
        {

        }

        private static void InternalReSetLinksNull(QObject value, Type typeValue)
        {
            if (value == null)
                return;

            IQList list = value as IQList;
            if (list != null)
            {
                foreach (QObject obj in list)
                    InternalReSetLinksNull(obj, typeof(QObject));
                list.SetOwner(null);
            }
            else
                value._owner = null;
        }

        public virtual void SetOwner(object owner)
        {
            this._owner = owner;
            global::RaldaZa.BinarySerializer.Infrastructure.SetOwner.SetHandler?.Invoke(owner, this);
        }

        // 深复制一个对象

        public object DeepClone()
        {
            string str = XDocSerializerUtils.XWriteToString(this, false, false);
            return XDocSerializerUtils.XReadFromString(str, false, this.GetType());
        }

        /// <summary>
        /// 将对象保存至内存并返回对象的字符序列
        /// </summary>
        /// <param name="isBase64">是否将返回的字符序列用Base64编码</param>
        /// <returns></returns>
        public string WriteToString(bool isBase64 = false)
        {
            return XDocSerializerUtils.XWriteToString(this, isBase64);
        }
        /// <summary>
        /// 从字符序列读入对象
        /// </summary>
        /// <param name="isBase64">字符序列是否用Base64编码</param>
        /// <returns></returns>
        public bool ReadFromString(string str, bool isBase64 = false)
        {
            return XDocSerializerUtils.XReadFromString(this, str, isBase64);
        }

        public static T FromStream<T>(Stream stream) where T : QObject, new()
        {
            var xxobj = new T();
            xxobj.ReadFrom(stream);
            return xxobj;
        }


        public T Clone2<T>() where T : QObject, new()
        {
            T obj = new T();          //T	默认构造函数创建T实例，将具有所有不可序列化的字段为空。
            obj.XReadFromString(this.XWriteToString());
            return obj;
        }


        public void SaveToStream(Stream stream, QObjSaveOption option = null)
        {
            XDocSerializerUtils.XWriteTo(this, stream);
        }

        /// <summary>
        /// 根据XML字符串和对象类型创建对象实例
        /// </summary>
        /// <param name="str">XML字符串</param>
        /// <param name="t">对象类型</param>
        /// <returns>对象实例</returns>
        public static object CrateFromString(string str, Type t)
        {
            var obj = (QObject)Activator.CreateInstance(t);
            try
            {
#if DEBUG
                obj.ReadFromString(str);
                return obj;
#else
                if (obj.ReadFromString(str))
                    return obj;
                return null;
#endif
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// 读入文件
        /// </summary>
        /// <param name="file">指定的文件</param>
        /// <returns>返回真则成功。返回假则失败</returns>
        public virtual bool ReadFrom(string file)
        {
            try
            {
                using (FileStream stream = File.OpenRead(file))
                {
                    bool flag = ReadFrom(stream);
                    return flag;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 读文件前执行的方法
        /// </summary>
        protected virtual void InternalBeforeRead() { }

        /// <summary>
        /// 判断数据流是否是XML流
        /// </summary>
        /// <param name="stream">数据流</param>
        /// <returns>是否是XML流</returns>
        private bool IsXmlSream(Stream stream)
        {
            try
            {
                long current = stream.Position;
                byte[] buff = new byte[16];
                long c = stream.Read(buff, 0, 16);
                stream.Seek(current, SeekOrigin.Begin);
                if (c != 16)
                    return false;
                Encoding code = null;
                int byte3 = 0;
                for (int i = 0; i < buff.Length; i++)
                {
                    if (buff[i] == 0xef && buff[i + 1] == 0xbb && buff[i + 2] == 0xbf)
                    {
                        byte3 = 3;//utf8 中文部份三字节数
                        code = Encoding.UTF8;
                        break;
                    }
                    else if (buff[i] == 0xfe && buff[i + 1] == 0xff)
                    {
                        byte3 = 2;//unicode (UCS-2 BE) ；unicode 中文部份二字节数
                        code = Encoding.BigEndianUnicode;
                        break;
                    }
                    else if (buff[i] == 0xff && buff[i + 1] == 0xfe)
                    {
                        byte3 = 2;//unicode (UCS-2LE)：unicode 中文部份二字节数
                        code = Encoding.Unicode;
                        break;
                    }
                    else if (buff[i] == 0x00 && buff[i + 1] == 0x00 && buff[i + 2] == 0xfe && buff[i + 3] == 0xff)
                    {
                        byte3 = 4;//UTF32BE/UCS-4 Big-Endian；unicode 中文部份四字节数
                        code = new UTF32Encoding(true, true);
                        break;
                    }
                    else
                    {
                        byte3 = 3;
                        code = Encoding.UTF8;
                        break;
                    }
                }
                int i1 = 0;
                if (byte3 != 0)
                    i1 += byte3;
                byte[] bchar = new byte[i1];
                Array.Copy(buff, 0, bchar, 0, i1);
                char[] ctest = code.GetString(buff).TrimStart('\uFEFF').ToCharArray();
                if (ctest.Length > 0 && ctest[0] == '<')
                    return true;
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 调用老框架的方式读入Xml格式文件
        /// </summary>
        /// <param name="stream">文件流</param>
        /// <returns></returns>
        protected bool OldInternalReadFrom(Stream stream)
        {
            bool flag = false;
            if (!flag)
            {
                flag = XDocSerializerUtils.XReadFrom(stream, objectType: GetType(), genericType: typeof(System.Xml.Serialization.XmlSerializer)) as QObject != null;
            }
            return flag;
        }

        /// <summary>
        /// 读入Key属性的值，为用户提供某些键值，在文件名ANME处写入一些ORKEY里面的值
        /// </summary>
        /// <param name="orKey">配合str加密流的key的值</param>
        protected virtual void SaveOrKey(string orKey)
        {
        }

        /// <summary>
        /// 获得ORKEY
        /// </summary>
        /// <returns></returns>
        protected virtual string GetOrKey()
        {
            return "";
        }

        protected bool InternalReadFrom(Stream stream)
        {
            bool flag = false;
            try
            {
                if (!flag)
                    flag = XDocSerializerUtils.XReadFrom(stream, objectType: GetType(), genericType: typeof(System.Xml.Serialization.XmlSerializer)) as QObject != null;
            }
            catch (System.Xml.XmlException)
            {
                if (!(flag = OldInternalReadFrom(stream)))
                    return false;
            }
            catch (ArgumentException)
            {
                if (!(flag = OldInternalReadFrom(stream)))
                    return false;
            }
            if (!flag)
            {
                flag = XDocSerializerUtils.XReadFrom(stream, objectType: GetType(), genericType: typeof(System.Xml.Serialization.XmlSerializer)) as QObject != null;
            }
            return flag;
        }

        /// <summary>
        /// 默认的读方法
        /// </summary>
        /// <param name="reader"></param>
        protected void DefaultReadMain(IPackReader reader)
        {
            reader.Read((name, comment, rd) =>
            {
                var s = name.ToUpper();
                if (s == PackWriter.Str_FileInfo)
                {
                    name = rd.ReadString();
                }
                else if (s == "ADDTCH")
                {
                    this.ReadFromAddtch(name, comment, rd);
                }
                else
                {
                    Type tp = this.GetType();
                    var mbr = tp.GetMember(name);
                    if (mbr != null && mbr.Length == 1
                        && Attribute.IsDefined(mbr[0], typeof(NonSerializedAttribute)) == true)
                    {
                        return;
                    }
                    var value = XDocSerializer.TryCreateXDocSerializer(tp).ReadObject(rd);
                    var fieldInfo = tp.GetField($"<{name}>k__BackingField", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);   //e.g. <Ident>k__BackingField
                    if (fieldInfo != null)
                        fieldInfo.SetValue(this, value);
                    else
                    {
                        var property = tp.GetProperty(name);
                        if (property != null)     //没有对应的自动属性字段时，使用反射来直接设置属性
                            property.SetValue(this, value, null);
                    }
                }
            });
        }

        /// <summary>
        /// 在添加对象时读附加字节流处理
        /// </summary>
        /// <param name="name">包信息大的名称</param>
        /// <param name="comment">包信息描写</param>
        /// <param name="reader">字节流</param>
        protected virtual void ReadFromAddtch(string name, string comment, IPackReader reader)
        {
        }

        /// <summary>
        /// 在添加对象时写附加字节流处理
        /// </summary>
        /// <param name="writer">附加字节流</param>
        /// <param name="option">选项</param>
        protected virtual void WriteToAddtch(IPackWriter writer, QObjSaveOption option = null)
        {

        }

        /// <summary>
        /// 默认的保存方法
        /// </summary>
        /// <param name="name">包的名称</param>
        /// <param name="comment">包的注释信息</param>
        /// <param name="writer">包</param>
        /// <param name="option">保存选项</param>
        protected void DefaultWriteMain(string name, string comment, IPackWriter writer, QObjSaveOption option = null)
        {
            var dest = XDocSerializer.TryCreateXDocSerializer(GetType());
            writer.Write(dest, name, this, comment);              //先写对象的版本信息
            var nvs = writer as XApiPackWriter;
            if (nvs != null && option != null)
                if (option.AddNameDetail)
                {
                    nvs.WriteString(PackWriter.Str_FileInfo, nvs.XmlDocument.XWriteToString());
                }
            writer.Write("Addtch", writeraddtch =>
            {
                WriteToAddtch(writeraddtch, option);
            });
        }

        /// <summary>
        /// 获取用于加密的KEY值
        /// </summary>
        /// <returns></returns>
        protected virtual IRcCryptInfo GetCryptInfo()
        {
            var key = GetOrKey();
            if (string.IsNullOrEmpty(key) == false)
                return new RcCryptInfo(key, RcCryptLv.Sample);
            return Security.CryptionUtils.DefaultCryptInfoEmpty;
        }

        private void InternalSaveInfoToFooter(Stream stream)
        {
        }

        protected bool InternalSaveTo(Stream stream, bool iscryption = false)
        {
            PackWriter packWriter;
            packWriter = new PackWriter(stream, IsXmlSream(stream));
            bool ret = false;
            var doneInfo = false;
            var serializer = new XDocSerializer(this.GetType());
            var operInfo = new OperInfoProvider();
            if (operInfo.DoneBeforeSave(serializer, this, packWriter) == true)
            {
                operInfo.EnterSecurityAction(this, packWriter, (stream1, keyHeader) =>
                {
                    ret = serializer.Write(stream1, this, keyHeader);
                });
                doneInfo = operInfo.DoneAfterSave(serializer, this, packWriter);

            }
            if (doneInfo == false)         //default is false
                ret = serializer.Write(packWriter, "Frm", this);

            serializer.AfterSerialize();
            return ret;
        }

        public virtual bool OnCheckOpenPwd(IRcCryptInfo crypt)
        {
            if (CheckOpenPwdHandler != null)
                return CheckOpenPwdHandler(crypt);
            return true;
        }

        /// <summary>
        /// 读入特定格式的文档，目前支持Xml与二进制两种，可以使用InternalReadFrom方法定制
        /// </summary>
        /// <param name="stream">数据流</param>
        /// <returns>读入失败返回假，读入成功返回真</returns>
        public virtual bool ReadFrom(Stream stream)
        {
            try
            {
                stream.Seek(0, SeekOrigin.Begin);
                var operInfo = new OperInfoProvider();
                if (operInfo.DoneBeforeRead(this, stream) == false)  //自定义的，默认是false
                {
                    if (operInfo.IsCryption == true)
                    {
                        KeyHeader keyHeader = new KeyHeader(stream);        //输入秘钥判断流格式是否正确
                        if (keyHeader.IsCryption == false)          //若不是秘钥块，默认直接解密
                        {
                            operInfo.EnterSecurityAction(this, stream).SecurityCopyFromStream(stream);
                            return true;
                        }
                        bool flag = OnCheckOpenPwd(keyHeader.GetCryptInfo());     //判断加密信息
                        if (!flag)
                            return flag;
                        var badReadInfo = operInfo.EnterSecurityAction(this, stream);
                        if (badReadInfo.SecurityCopyFromStream(stream) == false)
                            return false;
                    }

                    var xdoc = new XDocSerializer(GetType());
                    PackFileReader packReader = new PackFileReader(stream, IsXmlSream(stream));

                    if (operInfo.IsCryption == false)
                        operInfo.ReadInfo(packReader, this);
                    int index = operInfo.IsCryption ? (operInfo.ReadInfoSize * 8) : 0;      //秘钥块读了上面的秘钥值后重置流的指针
                    var retx = xdoc.Read(packReader, obj: this, tag: new XDocSerializer.Tag(null, index));

                    xdoc.AfterSerialize();
                    operInfo.DoneAfterRead(this, stream);        //读入后执行的自定义动作
                    return retx;
                }
                else
                    return true;
            }
            catch (Exception vExp)
            {
                if (vExp is System.Threading.ThreadAbortException)
                    throw vExp;
                if (vExp is FileNotFoundException)           //没找到文件
                    return false;

                return false;
            }
        }

        /// <summary>
        /// 将该对象写入数据流
        /// </summary>
        /// <param name="stream">数据流</param>
        /// <param name="option">保存选项</param>
        /// <returns>写入失败返回假，写入成功返回真</returns>
        public virtual bool SaveTo(Stream stream, QObjSaveOption option = null)
        {
            if (option == null && (option = new QObjSaveOption()) == null)
                return false;
            stream.Seek(0, SeekOrigin.Begin);
            stream.Flush();
            bool fret = false;
            //
            var operInfo = new OperInfoProvider();
            if (operInfo.DoneBeforeSave(this, stream) == false)   //for rc
            {
                if (option.Cryption == true)
                {
                    BencodeUtils.MarkPacketStart(stream, Security.KeyHeader.Version);
                    string key = string.IsNullOrEmpty(option.Key) ? CryptionUtils.DEFAULT_KEY : option.Key;
                    RcCryptInfo cip = new RcCryptInfo(key, RcCryptLv.Sample);
                    byte[] array1 = NvBencodingParser.Encode(cip);
                    stream.Write(array1, 0, array1.Length);
                    byte[] array2 = { NvBencodingParser.NvBencodingMarker.EndDictionary };      //bencode 字典结束标记
                    stream.Write(array2, 0, array2.Length);
                }
                if (option.AddNameDetail == true && option.IsNewFile == true)
                {
                    XDocSerializer serializer = new XDocSerializer(GetType());
                    serializer.AddNameDetail = true;
                    if (serializer.Write(stream, this, null) == false)
                        return false;
                }
                operInfo.EnterSecurityAction(this, stream).SecurityCopyFromStream(stream);
                fret = operInfo.DoneAfterSave(this, stream);
            }
            if (fret == false)         //default is false
            {
                using (var xs = new GoObjStreamWrapper(stream, option.Compress, false, this))
                {
                    try
                    {
                        fret = InternalSaveTo(xs.Stream, option.Cryption);
                    }
                    catch (WriteFileException)
                    {
                        return false;       //文件占用错误处理
                    }
                    catch (FileInUseException)
                    {
                        return false;       //文件占用错误处理
                    }
                }
            }
            if (fret == false)
                return false;

            if (option.HeadInfo)            //在frm尾部添加自已的信息
                InternalSaveInfoToFooter(stream);

            stream.Flush();

            return fret;
        }


        /// <summary>
        /// 将该对象写入文件
        /// </summary>
        /// <param name="file">想要写入的文件名</param>
        /// <param name="option">保存选项</param>
        /// <returns>如果写入成功则返回一个true，否则返回false</returns>
        public virtual bool SaveTo(string file, QObjSaveOption option = null)
        {
            string directory = Path.GetDirectoryName(file);
            string filename = Path.GetFileName(file);
            string destfile = file;
            try
            {
                var pathops = GetType().GetCustomAttributes(typeof(PathProviderAttribute), false);
                if (pathops != null && pathops.Length > 0)
                {
                    foreach (PathProviderAttribute pp in pathops)
                        if (pp.FileName == filename || (pp.ExtName.Contains(Path.GetExtension(filename)) && pp.Pros.Length == 0))
                        {
                            destfile = directory + "\\" + pp.TryCreatePath(directory) + "\\" + filename;
                            break;
                        }
                }
                FileAgent.CreatedPath(destfile);
            }
            catch (FileInUseException)
            {
                return false;
            }
            try
            {
                using (var tempFile = FileAgent.TempFileStreamOrEmpty(false, "~WELTELOR"))
                {
                    string tempFileName = tempFile.Name;
                    FileStream stream = null;
                    stream = FileAgent.CreateFileStream(tempFileName);
                    stream.Seek(0, SeekOrigin.Begin);
                    if (option == null)
                    {
                        option = new QObjSaveOption();
                        option.IsNewFile = true;
                    }
                    //初始化一个可写入的流
                    FileAgent.UsingFileStream(stream, (s) =>
                    {
                        if (this.SaveTo(s, option) == false)
                            return;
                    });
                    stream.Position = 0;
                    // The written file is checked by reading it into a new object: read into this one, it put new
                    // catalogs and items in place of the ones the open views and workspace hold.
                    var returnSucceeful = ((QObject)Activator.CreateInstance(GetType())).ReadFrom(stream);
                    if (returnSucceeful == false)
                        return false;

                    stream.Dispose();
                    if (FileAgent.IsExist(destfile) && FileAgent.IsFileReadOnly(destfile) == true)
                        System.Diagnostics.Debug.Assert(false);
                    if (option.IsNewFile == true)         //初始化新文件
                    {
                        using (var f = File.OpenWrite(tempFileName))
                        {
                            if (option.Cryption == true)      //秘钥
                                BencodeUtils.MarkPacketStart(f, Security.KeyHeader.Version);
                            if (option.AddNameDetail == true)
                            {
                                try
                                {
                                    XDocSerializer serializer = new XDocSerializer(GetType());
                                    serializer.AddNameDetail = true;
                                    if (serializer.Write(f, this, null, false, true, true) == false)
                                        return false;
                                }
                                catch (Exception)
                                {
                                    return false;
                                }
                            }
                        }
                        FileAgent.Copy(destfile, tempFileName);
                    }
                    else
                        FileAgent.Move(destfile, tempFileName);
                }
            }
            catch (FileInUseException)
            {
                return false;
            }
            return true;
        }

        #region 其它接口

        public virtual void AfterPaste()
        {
            this.TryDoPasteOn(new SerializerAopState());
        }


        public virtual void BeforeDeSerialize()
        {
            XDocSerializer.MarkSerializeringOrDeSerializeringState(serializer: new XDocSerializer(GetType()));
        }


        public virtual void AfterDeSerialize()
        {
        }

        #endregion

        #region ==========保存、载入对象的相关方法==========

        public bool LoadFromFile(string filename, ProgressChangedEventHandler callback)
        {
            return ReadFrom(filename);
        }

        /// <summary>
        /// 保存对象至文件
        /// </summary>
        /// <param name="filename">指定想要保存至的文件</param>
        public bool SaveToFile(string filename, QObjSaveOption option = null)
        {
            return SaveTo(filename, option);
        }

        #endregion

        #region ===== 序列化切面的实现 =====
        /// <summary>
        /// 根据状态做相应的实现。
        /// </summary>
        /// <param name="state">
        /// 序列化状态。
        /// </param>
        public virtual void DoSerializeOn(SerializerAopState state)
        {
        }
        #endregion
    }
}
