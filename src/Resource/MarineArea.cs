using LitJson;

namespace Resource {
	//浜辺テーブル
	public class MarineArea : JsonParamBase {
		//浜辺ID
		public int      id;
		//浜辺名
		public string   name;
		//説明
		public string   Detail;
		public int      Param;
		//汚染度
		public int		distress;
		//汚染度最大値
		public int		distressmax;
		//探索数
		public int		distresscount;
		//破片数
		public int		distressnum;
		//ゲットしたポイント
		public int		getuppoint;
		//購入に使用
		public int		Purchase;
	}
}
