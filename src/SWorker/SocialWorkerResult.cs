namespace SWorker
{
	/// <summary>
	/// SocialWorkerの結果.
	/// </summary>
	public enum SocialWorkerResult
	{
		/// <summary>
		/// Success is 0, and NotAvailable and Error follow as 1 and 2.
		/// </summary>
		Success		= 0,			// 成功
		NotAvailable,				// 未インストール
		Error,						// おかしい
	}
}
