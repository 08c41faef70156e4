/*
 * Maps one stored login profile. Its key is stored in a column named "_id" rather than "Id", and
 * its numeric fields are doubles, so the integer image that AddRecordSetting passes is widened on
 * insert.
 */
using SQLite;

namespace TallaNo.WindowsDesktop
{
    [Table("TABLEColumsSettings")]
	public class TABLEColumsSettings
	{
		[AutoIncrement, PrimaryKey, Column("_id")]
        public int Id { get; set; }
        public string _strAppId { get; set; }
		public string _strUserName { get; set; }
		public string _strPassword { get; set; }
		public string _strUID { get; set; }

		public string Reserve1 { get; set; }
		public string Reserve2 { get; set; }
		public string Reserve3 { get; set; }

		public double _nImage { get; set; }
		public double IdRes1 { get; set; }
		public double IdRes2 { get; set; }
		public double IdRes3 { get; set; }
		public double IdRes4 { get; set; }
	}
}
