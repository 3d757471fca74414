/*
 * JSON record holding a version string and an authentication flag.
 */
using LitJson;

namespace Resource {
	public class Authentication : JsonParamBase {
		//バージョン
		public		string	version;
		public		bool	Authentication_flag;
	}
}
