/*
 * Draws a score on screen with IMGUI, using one texture per digit. OnGUI first draws the label
 * texture, then splits curScore into decimal digits and draws each digit's texture at that digit's
 * own slot through DrawImage. The number of slots used follows the score's size, so there are no
 * leading zeros. Scores from 0 to 9999 are drawn. A negative score or one of 10000 or more shows
 * only the label, because no branch or case matches it.
 */
using System;
using UnityEngine;

[System.Serializable]
public class ScriptTemplate : MonoBehaviour
{
	/// <summary>
	/// Read at the start of each OnGUI call; its size picks which branch draws the digits.
	/// </summary>
	int curScore;
	/// <summary>
	/// Top-left screen positions, in GUI pixels, of the label and of each digit slot. remainderPos
	/// holds the ones digit, and a higher slot is drawn only when the score has that many digits.
	/// </summary>
	public Vector2 scorePos;
	public Vector2 remainderPos;
	public Vector2 tensPos;
	public Vector2 hundredPos;
	public Vector2 thousandPos;
	public Texture2D scoreTexture;
	public Texture2D one;
	public Texture2D two;
	public Texture2D three;
	public Texture2D four;
	public Texture2D five;
	public Texture2D six;
	public Texture2D seven;
	public Texture2D eight;
	public Texture2D nine;
	public Texture2D zero;
	
	/// <summary>
	/// Starts every position at the top-left corner of the screen, so any slot left unset draws
	/// there.
	/// </summary>
	public ScriptTemplate () {
		scorePos = Vector2.zero;
		remainderPos = Vector2.zero;
		tensPos = Vector2.zero;
		hundredPos = Vector2.zero;
		thousandPos = Vector2.zero;
	}

	/// <summary>
	/// Unity may call this several times per frame, once per GUI event, and the digits are worked
	/// out again on every call rather than kept between calls.
	/// </summary>
	public void OnGUI()
	{
		//top left position of where the image should be drawn is at Pos.x and Pos.y
		//width is half the width of the image, height is half the height of the image
		DrawImage(scorePos, scoreTexture);
		
		//get score
		int cScore = curScore;
		// These start at zero, and each branch fills only the digits it needs.
		int thousand = 0;
		int hundred = 0;
		int tens = 0;
		int remainder = 0;		
		//If the current score is between 0 and 9
		if(curScore<10)
		{
			// Negative scores also take this branch, and since no case matches them, no digit is
			// drawn.
			switch(cScore) {
				case 0:
					DrawImage(remainderPos, zero);
					break;
				case 1:
					DrawImage(remainderPos, one);
					break;
				case 2:
					DrawImage(remainderPos, two);
					break;
				case 3:
					DrawImage(remainderPos, three);
					break;
				case 4:
					DrawImage(remainderPos, four);
					break;
				case 5:
					DrawImage(remainderPos, five);
					break;
				case 6:
					DrawImage(remainderPos, six);
					break;
				case 7:
					DrawImage(remainderPos, seven);
					break;
				case 8:
					DrawImage(remainderPos, eight);
					break;
				case 9:
					DrawImage(remainderPos, nine);
					break;
			}
		}
		//If the number is between 10 and 99, draw the first number in the tens place
		//and the second in the remainder
		else if(curScore<100)
		{
			// cScore/10 is integer division, so Floor leaves it unchanged; for 47, tens = 4 and
			// remainder = 47 - 40 = 7.
			tens = (int)Mathf.Floor(cScore/10);
			remainder = cScore - (tens*10); 
			// Each switch maps a digit from 0 to 9 onto its texture. Every digit computed in these
			// branches lies in that range, so exactly one case matches.
			switch(tens) {
				case 0:
					DrawImage(tensPos, zero);
					break;
				case 1:
					DrawImage(tensPos, one);
					break;
				case 2:
					DrawImage(tensPos, two);
					break;
				case 3:
					DrawImage(tensPos, three);
					break;
				case 4:
					DrawImage(tensPos, four);
					break;
				case 5:
					DrawImage(tensPos, five);
					break;
				case 6:
					DrawImage(tensPos, six);
					break;
				case 7:
					DrawImage(tensPos, seven);
					break;
				case 8:
					DrawImage(tensPos, eight);
					break;
				case 9:
					DrawImage(tensPos, nine);
					break;
			}
			// The ones digit goes to remainderPos in every branch, so that slot is always drawn.
			switch(remainder) {
				case 0:
					DrawImage(remainderPos, zero);
					break;
				case 1:
					DrawImage(remainderPos, one);
					break;
				case 2:
					DrawImage(remainderPos, two);
					break;
				case 3:
					DrawImage(remainderPos, three);
					break;
				case 4:
					DrawImage(remainderPos, four);
					break;
				case 5:
					DrawImage(remainderPos, five);
					break;
				case 6:
					DrawImage(remainderPos, six);
					break;
				case 7:
					DrawImage(remainderPos, seven);
					break;
				case 8:
					DrawImage(remainderPos, eight);
					break;
				case 9:
					DrawImage(remainderPos, nine);
					break;
			}
		}
		//if the score is between 100 and 999, draw the first number in the hundreds place
		//the second number in the tens place and the third in the remainder
		else if(curScore<1000)
		{
			// Peels digits from the top: for 382, hundred = 3, tens = 38 - 30 = 8 and remainder =
			// 382 - 300 - 80 = 2.
			hundred = (int)Mathf.Floor(cScore/100);
			tens = (int)(Mathf.Floor(cScore/10) - (hundred*10));
			remainder = cScore - (hundred*100) - (tens*10);
			switch(hundred) {
				case 0:
					DrawImage(hundredPos, zero);
					break;
				case 1:
					DrawImage(hundredPos, one);
					break;
				case 2:
					DrawImage(hundredPos, two);
					break;
				case 3:
					DrawImage(hundredPos, three);
					break;
				case 4:
					DrawImage(hundredPos, four);
					break;
				case 5:
					DrawImage(hundredPos, five);
					break;
				case 6:
					DrawImage(hundredPos, six);
					break;
				case 7:
					DrawImage(hundredPos, seven);
					break;
				case 8:
					DrawImage(hundredPos, eight);
					break;
				case 9:
					DrawImage(hundredPos, nine);
					break;
			}
			switch(tens) {
				case 0:
					DrawImage(tensPos, zero);
					break;
				case 1:
					DrawImage(tensPos, one);
					break;
				case 2:
					DrawImage(tensPos, two);
					break;
				case 3:
					DrawImage(tensPos, three);
					break;
				case 4:
					DrawImage(tensPos, four);
					break;
				case 5:
					DrawImage(tensPos, five);
					break;
				case 6:
					DrawImage(tensPos, six);
					break;
				case 7:
					DrawImage(tensPos, seven);
					break;
				case 8:
					DrawImage(tensPos, eight);
					break;
				case 9:
					DrawImage(tensPos, nine);
					break;
			}
			switch(remainder) {
				case 0:
					DrawImage(remainderPos, zero);
					break;
				case 1:
					DrawImage(remainderPos, one);
					break;
				case 2:
					DrawImage(remainderPos, two);
					break;
				case 3:
					DrawImage(remainderPos, three);
					break;
				case 4:
					DrawImage(remainderPos, four);
					break;
				case 5:
					DrawImage(remainderPos, five);
					break;
				case 6:
					DrawImage(remainderPos, six);
					break;
				case 7:
					DrawImage(remainderPos, seven);
					break;
				case 8:
					DrawImage(remainderPos, eight);
					break;
				case 9:
					DrawImage(remainderPos, nine);
					break;
			}
		}
		//if the score is between 1000 and 9999, draw the first number in the thousands place
		//the second number in the hundreds place, the third in the tens place and
		//the fourth in the remainder
		else if(curScore<10000)
		{
			// The same peeling with four digits: for 4725, thousand = 4, hundred = 47 - 40 = 7,
			// tens = 472 - 400 - 70 = 2 and remainder = 4725 - 4000 - 700 - 20 = 5.
			thousand = (int)Mathf.Floor(cScore/1000);
			hundred = (int)(Mathf.Floor(cScore/100)-(thousand*10));
			tens = (int)(Mathf.Floor(cScore/10) - (thousand*100) - (hundred*10));
			remainder = cScore - (thousand*1000) - (hundred*100) - (tens*10);
			switch(thousand) {
				case 0:
					DrawImage(thousandPos, zero);
					break;
				case 1:
					DrawImage(thousandPos, one);
					break;
				case 2:
					DrawImage(thousandPos, two);
					break;
				case 3:
					DrawImage(thousandPos, three);
					break;
				case 4:
					DrawImage(thousandPos, four);
					break;
				case 5:
					DrawImage(thousandPos, five);
					break;
				case 6:
					DrawImage(thousandPos, six);
					break;
				case 7:
					DrawImage(thousandPos, seven);
					break;
				case 8:
					DrawImage(thousandPos, eight);
					break;
				case 9:
					DrawImage(thousandPos, nine);
					break;

			}switch(hundred) {
				case 0:
					DrawImage(hundredPos, zero);
					break;
				case 1:
					DrawImage(hundredPos, one);
					break;
				case 2:
					DrawImage(hundredPos, two);
					break;
				case 3:
					DrawImage(hundredPos, three);
					break;
				case 4:
					DrawImage(hundredPos, four);
					break;
				case 5:
					DrawImage(hundredPos, five);
					break;
				case 6:
					DrawImage(hundredPos, six);
					break;
				case 7:
					DrawImage(hundredPos, seven);
					break;
				case 8:
					DrawImage(hundredPos, eight);
					break;
				case 9:
					DrawImage(hundredPos, nine);
					break;
			}
			switch(tens) {
				case 0:
					DrawImage(tensPos, zero);
					break;
				case 1:
					DrawImage(tensPos, one);
					break;
				case 2:
					DrawImage(tensPos, two);
					break;
				case 3:
					DrawImage(tensPos, three);
					break;
				case 4:
					DrawImage(tensPos, four);
					break;
				case 5:
					DrawImage(tensPos, five);
					break;
				case 6:
					DrawImage(tensPos, six);
					break;
				case 7:
					DrawImage(tensPos, seven);
					break;
				case 8:
					DrawImage(tensPos, eight);
					break;
				case 9:
					DrawImage(tensPos, nine);
					break;
			}
			switch(remainder) {
				case 0:
					DrawImage(remainderPos, zero);
					break;
				case 1:
					DrawImage(remainderPos, one);
					break;
				case 2:
					DrawImage(remainderPos, two);
					break;
				case 3:
					DrawImage(remainderPos, three);
					break;
				case 4:
					DrawImage(remainderPos, four);
					break;
				case 5:
					DrawImage(remainderPos, five);
					break;
				case 6:
					DrawImage(remainderPos, six);
					break;
				case 7:
					DrawImage(remainderPos, seven);
					break;
				case 8:
					DrawImage(remainderPos, eight);
					break;
				case 9:
					DrawImage(remainderPos, nine);
					break;
			}
		}	
	
	}	
	
	/// <summary>
	/// Draws a texture at pos at half its pixel size. The size is read from image, so every texture
	/// field that gets drawn must be assigned.
	/// </summary>
	public void DrawImage(Vector2 pos, Texture2D image)
	{
		// Width and height use integer division, so odd sizes round down: a 65 by 41 texture is
		// drawn 32 by 20.
		Rect rect = new Rect(pos.x, pos.y, image.width/2, image.height/2);
		GUI.DrawTexture(rect, image);
	}	
}
