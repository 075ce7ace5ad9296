/*
 * Plain record for one quiz question with its correct answer and three wrong ones.
 */
using UnityEngine;

public class C_tempItem
{
	public int m_ID;
	public string m_Question;
	public string m_Correct;
	public string m_Wrong1;
	public string m_Wrong2;
	public string m_Wrong3;
	
}
