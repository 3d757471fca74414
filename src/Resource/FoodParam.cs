using LitJson;

namespace Resource {
	//食い物テーブル
	public class FoodParam : JsonParamBase {
		//ID
		public int      id;
		//表示名
		public string   name;
		//スパイト名
		public string	spname;
		//ランク
		public int      runk;
		//説明
		public string   Detail;
		//効果
		public float    Param;
		//進化時間
		public int    evolution;
		//購入に使用
		public int		Purchase;
		//サイズ
		public int		size;
	}
}
