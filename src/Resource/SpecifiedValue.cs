/*
 * JSON table of tuning values; chatbot_property_num sets how many attributes the phrase save data
 * and default phrases hold, 20 phrases each.
 */
using LitJson;

namespace Resource {
	public class SpecifiedValue : JsonParamBase {

		//ID
		public int      id;

		//健康度
		public int	break_time;
		public int	breakmax;

		public int	fever_break_time;
		public int	fever_breakmax;
		
		//フィーバー時間
		public int	fever_time;

		public int	staminamax;
		public int	stamintime;

		//Revueでもらえるポイント
		public int	revue_get_point;

		//チャットボットパラメータ数
		public int	chatbot_property_num;

		//チャットボットのもろもろパラメータ
		public int	chatbot_question_fraction;
		public int	chatbot_answer_fraction;

		//食事の効果。この値を健康度に加算する
		public float	eat_speed;
	}
}
