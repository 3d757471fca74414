/*
 * JSON row for a fish's talk entry, with two probability values, a talk value and text.
 */
using LitJson;

namespace Resource {
	//会話テーブル
	public class ChatbotTalk : JsonParamBase {
		//ID
		public int      id;

		//サカナID
		public int      sakanaID;
		
		//トークID(一言喋るか、会話か）
		public int      probability;
		public int		probability2;
		
		public int		talkval;

		//質問内容
		public string   question;
	}
}
