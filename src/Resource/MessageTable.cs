/*
 * Message row; GetMessage substitutes tag in text when tagFlug is nonzero.
 */
namespace Resource {
	public class MessageTable : JsonParamBase {
		public int		id;
		public string	text;
		public int		tagFlug;
		public string	tag;
	}
}
