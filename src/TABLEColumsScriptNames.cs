/*
 * Maps a script name row tied to an application id; AddRecordScriptName treats the name and app id
 * pair as unique.
 */
using SQLite;

namespace TallaNo.WindowsDesktop
{
    [Table("TABLEColumsScriptNames")]
	public class TABLEColumsScriptNames
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public string _strScriptName { get; set; }	
        public string _strAppId { get; set; }
		public string Reserve1 { get; set; }	
		public int IdRes1 { get; set; }
	}
}
