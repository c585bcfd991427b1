namespace RaldaZa.QD2013.Lock.Model
{
    /// <summary>
    /// One user licence record of the lock's licence file, as the lock library returns it in JSON.
    /// DataContractJsonSerializer fills these by property name.
    /// </summary>
    public class MyIdentBaseInfos
    {
        public string Name { set; get; }
        public string IdNumber { set; get; }
        public string CreateDt { set; get; }
        public string UseKind { set; get; }
        public int LicVer { set; get; }
    }
}
