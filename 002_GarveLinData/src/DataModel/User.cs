namespace GarveLin.Data.DataModel
{
    /// <summary>
    /// One row of T_GHG_User; property names match the column names for OMMapper.
    /// </summary>
    public class User
    {
        public int id { get; set; }
        public string userName { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string email { get; set; }
        public string paswordTxt { get; set; }
        public int profileId { get; set; }
    }
}
