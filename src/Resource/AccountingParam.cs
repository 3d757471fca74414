/*
 * JSON purchase entry; GlobalManager copies each entry's androidTapID into the product ID list
 * passed to AppStoreManager.
 */
using LitJson;

namespace Resource {
	public class AccountingParam : JsonParamBase {

		//ID(連番)
		public		int   id;

		//課金名
		public		string   PointName;
		
		//与ポイント
		public		int	Point;
		
		//アクセスキー
		public		string   distress;
		
		//googleplayアンドロイド
		public		string   androidID;
		
		//itunesApple
		public		string   iosID;

		//ｔａｐPay
		public		string   androidTapID;
		
		public		string   iosTapID;
	}
}
