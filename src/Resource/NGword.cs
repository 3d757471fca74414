/*
 * JSON row holding one word string, ngword, under an ID.
 */
using LitJson;

namespace Resource {
	public class NGword : JsonParamBase {
		//ID
		public int      id;

		//単語
		public string	ngword;
	}
}
