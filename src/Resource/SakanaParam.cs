/*
 * JSON fish definition; GlobalParameter.GetMessage inserts its name for the "<fish>" tag, indexing
 * the table by the player's fish ID or a selected number.
 */
using LitJson;

namespace Resource {
	public class SakanaParam : JsonParamBase {

		//魚ID
		public int      id;

		//スプライトの分離
		//ファイル名
		public string   name;
		//表示ランク
		public int  	runk;
		//獲得Exp
		public int	getpoint;
		//進化条件値
		public int	criteriauppoint;
		public string	Detail;
		
		////進化パターン(0, 1)
		public int	evolutionnum;
		
		//通常進化
		public int	evolutionA;
		public int	PercentageA;
		
		//特殊進化（ボイド進化）
		public int	evolutionB;
		
		//通常ファイル名
		public string	FaileNameA;
		
		//特殊ファイル名
		public string	FaileNameB;
		
		
		//サカナLoaderで使われるパラメーター・エフェクト追加に使用
		public int	setPosX;
		public int	setPosY;

		//サカナLoaderで使われるパラメーター・サカナちゃんのサイズ
		public int	sakanaSaize;
		
		/// <summary>
		/// Counterparts of setPosX and setPosY with a B suffix, alongside sakanaSaizeB.
		/// </summary>
		public int	setPosBX;
		public int	setPosBY;

		//サカナLoaderで使われるパラメーター・サカナちゃんのサイズ
		public int	sakanaSaizeB;
	}
}
