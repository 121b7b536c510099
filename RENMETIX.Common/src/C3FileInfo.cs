using System.IO ;

namespace RENMETIX.Common
{
	public class C3FileInfo
	{
		private System.IO.FileInfo _fi ;

		public FileInfo FileInfo {
			get {
				return _fi ;
			}
		}
		public string FileNameNoExtension {
			get {
				// Only the last extension is removed, so "a.tar.gz" gives "a.tar".
				return Path.GetFileNameWithoutExtension(_fi.Name);
			}
		}

		public C3FileInfo(string fileName)
		{
			_fi = new FileInfo(fileName) ;
		}

	} // end of public class C3FileInfo
} // end of namespace RENMETIX.Common
