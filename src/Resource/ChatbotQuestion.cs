using LitJson;

namespace Resource {
	//質問テーブル
	public class ChatbotQuestion : JsonParamBase {
		//ID
		public int      id;

		//サカナID
		public int      sakanaID;
		
		//時間帯ID
		public int      TimeID;

		//質問内容
		public string   question;
		
		//メイン属性
		public int      attributeID1;
		
		//サブ属性1
		public int      attributeID2;

	}
}
