/*
 * Runs the puzzle state of a level that pairs past and future objects, by switching GameObjects on
 * and off. Several of its parameterless methods match the message names that the Doctor sends to
 * the main camera with SendMessage. Awake hides every object that appears later, and the message
 * methods show or hide objects and open gates. Update watches the flags those methods set, opening
 * the last gates and loading the Win scene.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TimeMove : MonoBehaviour
{
	//future
	public GameObject futureSonic;
	public GameObject futureBlockOne;
	public GameObject futureLeverOne;
	public GameObject futureBlockTwo;
	public GameObject futureBlockTwoB;
	public GameObject futureKey;
	public GameObject futureChest;
	public GameObject futureOil;
	public GameObject futureRustyLever;
	public GameObject futureFixedLever;
	public GameObject futureLeverFinal;
	public GameObject futureLeverFinalOpen;
	public GameObject futureTardis;
	public GameObject futureGate1;
	public GameObject futureGate2;
	
	//past
	public GameObject pastGate1;
	public GameObject pastGate2;
	
	public GameObject BridgePartOne;
	public GameObject BridgePartTwo;
	
	public GameObject pastSonic;
	public GameObject pastBlockOne;
	public GameObject pastLeverOne;
	public GameObject pastLeverOneOpen;
	public GameObject pastBlockTwo;
	public GameObject pastBlockTwoB;
	public GameObject pastKey;
	public GameObject pastLeverTwo;
	public GameObject pastLeverTwoClosed;
	public GameObject pastOil;
	public GameObject pastRustyLever;
	public GameObject pastFixedLever;
	public GameObject pastLeverFinal;
	public GameObject pastTardis;
	
	
	public GameObject magicOne;
	public GameObject magicTwo;
	public GameObject magicThree;
	public GameObject magicFour;
	
	bool victory;
	bool sonicMagic = false;
	bool leverOneMagic = false;
	bool keyMagic = false;
	bool oiled = false;
	bool finalLeverMagic = false;
	
	bool futFinal1;
	bool futFinal2;
	
	bool pastFinal1;
	/// <summary>
	/// Starts true, so the past second gate opens as soon as pastFinal1 is set, while futFinal2
	/// also needs FinalLever.
	/// </summary>
	bool pastFinal2 = true;

	/// <summary>
	/// Each gate or block's child named "collide right" is switched together with its parent.
	/// </summary>
	void Awake()
	{
		futureSonic.active = false;
		pastBlockOne.active = false;
		pastBlockOne.transform.FindChild("collide right").active=false;
		futureLeverOne.active = false;
		pastLeverOneOpen.active = false;
		pastBlockTwoB.active = false;
		pastBlockTwoB.transform.FindChild("collide right").active=false;
		futureOil.active = false;
		pastLeverTwoClosed.active = false;
		pastOil.active = false;
		pastFixedLever.active=false;
		futureFixedLever.active=false;
		magicOne.active = false;
		magicTwo.active = false;
		magicThree.active = false;
		magicFour.active = false;
		futureKey.active=false;
		
		// Needs futureKey to have at least seven children. Each of the first seven is switched by
		// index along with the parent, here and in TransferKey and DestroyKey.
		futureKey.transform.GetChild(0).active=false;
		futureKey.transform.GetChild(1).active=false;
		futureKey.transform.GetChild(2).active=false;
		futureKey.transform.GetChild(3).active=false;
		futureKey.transform.GetChild(4).active=false;
		futureKey.transform.GetChild(5).active=false;
		futureKey.transform.GetChild(6).active=false;
		
		futureTardis.active=false;
		futureLeverFinalOpen.active=false;
	}
	
	void Update () 
	{
		// Victory alone is not enough: the Win scene loads only while futureTardis is active, and
		// in this class only Allonsy turns it on.
		if (victory == true)
		{
			if (futureTardis.active==true)
				Application.LoadLevel("Win");
		}
		
		// While both flags hold, the gate is disabled again on every frame, not just once.
		if (futFinal1 == true)
		{
			if (futFinal2 == true)
			{
				RemoveFutGateTwo();
				print("hello");
				
			}
		}
		
		if (pastFinal1 == true)
		{
			if (pastFinal2 == true)
			{
				print("hi");
				RemovePastGateTwo();
			}
		}
	}

	void TimeLordVictorious()
	{
		victory=true;
	}
  void SonicAcquired () {
		futureSonic.active = false;
	}

  void RemoveFutGateOne () {
		futureGate1.active = false;
		futureGate1.transform.FindChild("collide right").active=false;
	}
	
  void RemoveFutGateTwo () {
		futureGate2.active = false;
		futureGate2.transform.FindChild("collide right").active=false;
	}
	
  void RemovePastGateOne () {
		pastGate1.active = false;
		pastGate1.transform.FindChild("collide right").active=false;
	}
	
  void RemovePastGateTwo () {
		pastGate2.active = false;
		pastGate2.transform.FindChild("collide right").active=false;
	}
		
	void OpenChest () 
	{

		futureChest.active = false;
		futureOil.active = true;
	}

	
	void TransferSonic () {
		magicOne.active = true;
		futureSonic.active = true;
		
	}
	
	void SendBoxOne () {
		pastBlockOne.active = true;
		pastBlockOne.transform.FindChild("collide right").active=true;
	}
	
	/// <summary>
	/// The first call opens the past lever and the past first gate, and sets leverOneMagic. Every
	/// later call shows the future lever and magicTwo and opens the future first gate.
	/// </summary>
	void PastLeverOne () {
		if (leverOneMagic == true)
		{
			futureLeverOne.active = true;
			magicTwo.active = true;
			RemoveFutGateOne();
		}
		
		else
		{
			
			pastLeverOne.active=false;
			pastLeverOneOpen.active=true;
			RemovePastGateOne();
			leverOneMagic=true;
		}
	}
	
	void DrawBridge () {
		BridgePartOne.active = false;
		BridgePartTwo.active = false;
		pastLeverTwo.active = false;
		pastLeverTwoClosed.active = true;
	}
	
	void TransferOil () {
		futureOil.active = false;
		pastOil.active = true;
	}
	
	void SendBlock2 () {
		pastBlockTwoB.active = true;
		pastBlockTwoB.transform.FindChild("collide right").active=true;
	}
	
	/// <summary>
	/// Opens the future second gate at once. Because OilLever also sets futFinal1, Update then
	/// keeps that gate disabled.
	/// </summary>
	void FinalLever () {
		magicFour.active = true;
		futureLeverFinalOpen.active = true;
		futureLeverFinal.active = false;
		futFinal2 = true;
		RemoveFutGateTwo();
	}
	
	void TransferKey () {
		magicThree.active = true;
		futureKey.active = true;
		futureKey.transform.GetChild(0).active=true;
		futureKey.transform.GetChild(1).active=true;
		futureKey.transform.GetChild(2).active=true;
		futureKey.transform.GetChild(3).active=true;
		futureKey.transform.GetChild(4).active=true;
		futureKey.transform.GetChild(5).active=true;
		futureKey.transform.GetChild(6).active=true;
	}
	
	/// <summary>
	/// Sets both first-stage flags. Since pastFinal2 is already true, Update keeps the past second
	/// gate disabled from then on.
	/// </summary>
	void OilLever () {
		futureRustyLever.active = false;
		pastRustyLever.active = false;
		futureFixedLever.active = true;
		pastFixedLever.active = true;
		futFinal1 = true;
		pastFinal1 = true;
		RemovePastGateTwo();
	}
	
	void Allonsy () {
		Application.LoadLevel("Win");
		futureTardis.active = true;
	}
	
	/// <summary>
	/// Undoes TransferKey. The Doctor sends this message when it touches an object tagged key.
	/// </summary>
	void DestroyKey () 
	{
		futureKey.active=false;
		futureKey.transform.GetChild(0).active=false;
		futureKey.transform.GetChild(1).active=false;
		futureKey.transform.GetChild(2).active=false;
		futureKey.transform.GetChild(3).active=false;
		futureKey.transform.GetChild(4).active=false;
		futureKey.transform.GetChild(5).active=false;
		futureKey.transform.GetChild(6).active=false;
	}
	
	void OilAcquired ()
	{
		pastOil.active=false;
	}
}
