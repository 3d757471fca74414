/*
 * JSON food drop table with a rank value and seven thresholds, rank1 to rank7, per table ID.
 */
using LitJson;

namespace Resource {
	//食い物排出確率テーブル
	public class FoodPop : JsonParamBase {
		//テーブルのID
		public int      id;
		
		//エリアの排出確率（ 食い物A >= 0 && < rank1なら　食い物Aを出す ）
		public int      runk;
		
		public int      rank1;
		public int      rank2;
		public int      rank3;
		public int      rank4;
		public int      rank5;
		public int      rank6;
		public int      rank7;
	}
}
