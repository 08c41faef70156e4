/*
 * Maps one row of the live feed table, which is kept in its own database file. Id is assigned on
 * insert and grows, so RemoveLastRecords treats higher Ids as newer.
 */
using SQLite;

namespace TallaNo.WindowsDesktop
{
    [Table("TABLEColumsLiveFeeds")]
	public class TABLEColumsLiveFeeds
	{
		[PrimaryKey, AutoIncrement]
		public int Id { get; set; }

		public string _strSoftwareName { get; set; }	
		public string _strComponentName	{ get; set; }
		public string _strDIscription { get; set; }
		public int  _nImage { get; set; }
		public string _strDateTime { get; set; }
		public string _strAlertName { get; set; }			

		public string Reserve1 { get; set; }	
		public string Reserve2 { get; set; }
		public string Reserve3 { get; set; }
		
		public int IdRes1 { get; set; }
		public int IdRes2 { get; set; }
		public int IdRes3 { get; set; }
		public int IdRes4 { get; set; }
	}
}
