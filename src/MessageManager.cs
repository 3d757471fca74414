/*
 * SaveData keeps two equal-length arrays of MessgData; InitSaveData sizes both to num and fills
 * them with entries holding Index 0 and twenty null strings.
 */
using UnityEngine;

public class MessgData {
	public int Index;
	public string[] mes=new string[20];
	
	public MessgData(){
		
		Index = 0;
		mes= new string[20];
	}
}

public class SaveData{
	public MessgData[] mydaga;
	public MessgData[] othersdaga;
	
	public void InitSaveData(int num){
		mydaga = new MessgData[num];
		othersdaga = new MessgData[num];
		for(int i = 0 ; i < num ; i++){
			mydaga[i] = new MessgData();
			othersdaga[i] =new MessgData();
		}
		
		
	}
	
}
