/*
 * Holds one array per master table for GlobalResource to fill through LoadTableResident. Every
 * field starts null until its table loads, and each is then sorted by id.
 */
using UnityEngine;

/// <summary>
/// テーブルデータ
/// </summary>
public class GlobalResourceData
{
	public Resource.MessageTable[] MessageTable;
	public Resource.SpecifiedValue[] SpecifiedValue;
	public Resource.SakanaParam[] SakanaParam;
	public Resource.FoodParam[] FoodParam;
	public Resource.FoodPop[] FoodPop;
	public Resource.MarineArea[] MarineArea;
	public Resource.ChatbotQuestion[] ChatbotQuestion;
	public Resource.ChatbotTalk[] ChatbotTalk;
	public Resource.NGword[] NGword;
	public Resource.Defaultvoice[] Defaultvoice;
	public Resource.ChatbotAnswer[] ChatbotAnswer;
	public Resource.AccountingParam[] AccountingParam;

}
