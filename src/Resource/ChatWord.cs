/*
 * Phrase from another player; SaveNetData files word under its attr index.
 */
using LitJson;

namespace Resource {
	public class ChatWord : JsonParamBase {
		//ID
		public int      id;

		//アプリコード
		public int		app_code;

		//属性
		public int		attr;

		public string	word;
	}
}
