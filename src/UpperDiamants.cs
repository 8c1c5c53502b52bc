/*
 * Draws CurrentInt as a row of digit sprites. LateUpdate redraws only when the value differs from
 * the last one drawn. Digits are found by repeated subtraction, with the lowest array index
 * holding the ones digit.
 */
using UnityEngine;

public class UpperDiamants : MonoBehaviour {
	public int Totalnumbers = 3;
	public int CurrentInt;

	public int[] m_values;
	int m_numbers = 3;

	
	public tk2dBaseSprite[] sprite;
	int m_ActiveNumbers;
	int m_prevInt = -1;
	
	public bool HideFirst;
	bool m_HideFirst;
	public bool Center;
	Vector3 StartPos;


	void Start() {

		m_numbers = Totalnumbers;
		m_values = new int[m_numbers];
		StartPos = transform.position;
		
	}

	void LateUpdate() {
		if(m_prevInt != CurrentInt)
			Less(CurrentInt);
	}

	/// <summary>
	/// Example with three digits and value 47. Hundradtal first grows from 0.1 to 100. Then index 2
	/// gets 0, index 1 gets 4 and index 0 gets 7. Each digit d is shown as sprite id 11 + d.
	/// </summary>
	void Less(int value) {
		m_HideFirst = HideFirst;
		m_prevInt = CurrentInt;
		float Hundradtal = 0.1f;
		for(int i = 0; i < m_numbers; i++ ) {
			m_values[i] = 0;
			Hundradtal*=10;
		}
		for(int i = m_numbers-1; i > -1; i-- ) {
			while (value >= Hundradtal ) {
				value -= (int)Hundradtal;
				m_values[i]++;
			}
			Hundradtal *= 0.1f;
			if(!sprite[i].renderer.enabled)
				sprite[i].renderer.enabled = true;

			sprite[i].spriteId = 11+m_values[i];
			

		}
		m_ActiveNumbers = m_numbers;
		if(m_HideFirst) {
			// Leading zeros are hidden from the top index down, but index 0 is never hidden, so
			// zero still shows one digit.
			for(int i = m_numbers-1; i > 0; i-- ) {
				if(m_values[i]== 0) {
					sprite[i].renderer.enabled = false;
					m_ActiveNumbers--;
				}
				else {
					break;
				}
			}
		}
		// With one or two visible digits the row shifts left by 27 or 13 units from its start
		// position.
		if(Center) {
			if(m_ActiveNumbers == 1) {
				transform.position = StartPos + Vector3.left*27;
			}
			else if(m_ActiveNumbers == 2) {
			    transform.position = StartPos + Vector3.left*13;
			}
			else if(m_ActiveNumbers == 3) {
				transform.position = StartPos;
			}
		}

	}

}
