using LitJson;

namespace Resource {
	//回答テーブル
	public class ChatbotAnswer : JsonParamBase {
		//ID
		public int      id;

		//回答1
		public string   answer1;
		
		//回答2
		public string   answer2;
	}
}
