/*
 * Default phrase; entry a*20+b seeds slot b of attribute a.
 */
using LitJson;

namespace Resource {
	public class Defaultvoice : JsonParamBase {
		//ID
		public int      id;

		//単語
		public string	voice;
	}
}
