using UnityEngine;
using UnityEngine.UI;

public class ClimbScoreSet : MonoBehaviour
{
	public GameObject[] digits;
	public Sprite[] numbers; //sprite numbers
	public int climbScore; //score based on this variable display in game
	public string scoreConverter; //convert score into a string
	private char[] scoreChar; //convert score into char for array
	
	private void scoreUpdate()
	{
		//set empty number for placement
		switch (scoreConverter.Length)
		{
		case 1:
			Image tempDigit1 = digits[1].GetComponent<Image>();
			tempDigit1.sprite = numbers[10];
			
			Image tempDigit2 = digits[2].GetComponent<Image>();
			tempDigit2.sprite = numbers[10];
			
			Image tempDigit3= digits[3].GetComponent<Image>();
			tempDigit3.sprite = numbers[10];
			break;
		case 2:
			tempDigit2 = digits[2].GetComponent<Image>();
			tempDigit2.sprite = numbers[10];
			
			tempDigit3= digits[3].GetComponent<Image>();
			tempDigit3.sprite = numbers[10];
			break;
		case 3:
			tempDigit3= digits[3].GetComponent<Image>();
			tempDigit3.sprite = numbers[10];
			break;
		}
		
		//prepare number placement
		for (int i = 0; i < scoreConverter.Length; i++)
		{
			Image tempNum = digits[i].GetComponent<Image>();
			tempNum.sprite = numbers[int.Parse(scoreConverter[i].ToString())];
		}
	}
	
	void Update()
	{
		climbScore = Const.climbScore;
		
		if (climbScore < 0)
		{
			climbScore = 0;
		}
		
		scoreConverter = climbScore.ToString();
		scoreUpdate();
	}
}
