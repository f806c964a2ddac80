/*
 * Runs a garage screen with three tabs: tyres, vehicle and paint. Each tab method activates its
 * own parents, deactivates the other tabs, records which tab is active in three bools and shows
 * the lock and buy button according to StoreScore ownership. Arrow clicks step an index and swap
 * which child object is active, and Update hides each arrow at the ends of its range. Buying
 * deducts 1000 from the stored score and sets a Got* flag. NextBtnClick saves the chosen indices
 * for owned items.
 */
using UnityEngine;

public class GarageSelection : MonoBehaviour {

	public GameObject LockImg;
	public GameObject BuyBtn;

	public GameObject NotEnoughDialog;

	public GameObject BuyDialog;

	[Header("Tyre")]
	public int TotalTyres;
	public GameObject TyreParent;
	public GameObject T_propParent;
	public GameObject[] Tyres;
	public GameObject[] TyreProp;
	
	public GameObject T_LeftArrow;
	public GameObject T_arrowParent;
	public GameObject T_RightArrow;
	
	/// <summary>
	/// Index into Tyres and TyreProp. Update's arrow hiding keeps it between 0 and TotalTyres - 1.
	/// </summary>
	int CurrentTyre;
	
	bool TyreActive;
	
	
	[Header("Vehicle")]
	public int TotalVehicles;
	public GameObject VehicleParent;
	public GameObject V_propParent;
	public GameObject[] Vehicles;
	public GameObject[] VehicleProp;

	public GameObject V_ArrowParent;
	public GameObject V_LeftArrow;
	public GameObject V_RightArrow;
	
	int CurrentVehicle;
	bool VehicleActive;
	
	
	
	
	[Header("Paint")]
	public int TotalColors;
	public GameObject PaintVehicleParent;
	public GameObject[] Paint1_Buses;
	public GameObject[] Paint2_Buses;
	/// <summary>
	/// The four paint variants of the currently chosen vehicle, copied in by CheckPaint from
	/// Paint1_Buses or Paint2_Buses.
	/// </summary>
	GameObject[] Paint_Buses = new GameObject[4];
	public GameObject PaintProper;
	
	
	public GameObject P_ArrowParent;
	public GameObject P_LeftArrow;
	public GameObject P_RightArrow;
	
	int CurrentPaint;
	bool PaintActive;



	// Use this for initialization
	void Start () {
	
		if (StoreScore.isTyre) 
		{
			LockImg.SetActive(false);
		}
		TyreActive = true;
		TyreChangeClick ();
		Time.timeScale = 1;
	}
	
	
	// Update is called once per frame
	void Update () {
	
		// Hiding an arrow at an end keeps the clicks below from indexing out of range. With
		// TotalTyres 3 and CurrentTyre 2, the right arrow is hidden.
		if (CurrentTyre == 0) 
		{
			T_LeftArrow.SetActive(false);
		}
		else
		{
			T_LeftArrow.SetActive(true);
		}

		if (CurrentTyre + 1 >= TotalTyres) 
		{
			T_RightArrow.SetActive(false);
		}
		else
		{
			T_RightArrow.SetActive(true);
		}


		if (CurrentVehicle == 0) 
		{
			V_LeftArrow.SetActive(false);
		}
		else
		{
			V_LeftArrow.SetActive(true);
		}

		if (CurrentVehicle + 1 >= TotalVehicles) 
		{
			V_RightArrow.SetActive(false);		
		}
		else
		{
			V_RightArrow.SetActive(true);
		}

		if (CurrentPaint == 0) 
		{
			P_LeftArrow.SetActive(false);
		}
		else
		{
			P_LeftArrow.SetActive(true);
		}
		
		// The paint range is fixed at four, the length of Paint_Buses, rather than TotalColors.
		if (CurrentPaint + 1 >= 4)
		{
			P_RightArrow.SetActive(false);		
		}
		else
		{
			P_RightArrow.SetActive(true);
		}


	}
	
	public void TyreChangeClick()
	{
		TyreParent.SetActive (true);
		T_propParent.SetActive (true);
		
		VehicleParent.SetActive (false);
		V_propParent.SetActive (false);
		T_arrowParent.SetActive (true);
		
		PaintVehicleParent.SetActive(false);
		P_ArrowParent.SetActive(false);
		PaintProper.SetActive (false);
		// Hides the current paint variant in both vehicle sets, whichever one was showing.
		Paint1_Buses [CurrentPaint].SetActive (false);
		Paint2_Buses [CurrentPaint].SetActive (false);
		
		
		TyreActive = true;
		PaintActive = false;
		VehicleActive = false;

		if (StoreScore.isTyre) 
		{
			LockImg.SetActive(false);
			BuyBtn.SetActive(false);
		}
		else
		{
			LockImg.SetActive(true);
			BuyBtn.SetActive(true);
		}
	}
	
	public void UpgradeVehicle()
	{
		TyreParent.SetActive (false);
		T_propParent.SetActive (false);
		
		VehicleParent.SetActive (true);
		V_propParent.SetActive (true);
		V_ArrowParent.SetActive (true);
		T_arrowParent.SetActive (false);
		
		PaintVehicleParent.SetActive(false);
		P_ArrowParent.SetActive(false);
		PaintProper.SetActive (false);
		Paint1_Buses [CurrentPaint].SetActive (false);
		Paint2_Buses [CurrentPaint].SetActive (false);
		
		
		TyreActive = false;
		PaintActive = false;
		VehicleActive = true;

		if (StoreScore.isUpgrade) 
		{
			LockImg.SetActive(false);
			BuyBtn.SetActive(false);
		}
		else
		{
			LockImg.SetActive(true);
			BuyBtn.SetActive(true);
		}
	}
	
	public void PaintClick()
	{
		// Runs first so that Paint_Buses holds the current vehicle's objects before it is indexed
		// below.
		CheckPaint ();
		TyreParent.SetActive (false);
		T_propParent.SetActive (false);
		T_arrowParent.SetActive (false);
		
		VehicleParent.SetActive (false);
		V_propParent.SetActive (false);
		V_ArrowParent.SetActive (false);
		
		PaintVehicleParent.SetActive(true);
		P_ArrowParent.SetActive(true);
		PaintProper.SetActive (true);
		Paint_Buses [CurrentPaint].SetActive (true);
		
		TyreActive = false;
		PaintActive = true;
		VehicleActive = false;
		if (StoreScore.isPaint) 
		{
			LockImg.SetActive (false);
			BuyBtn.SetActive (false);
		} 
		else 
		{
			LockImg.SetActive (true);
			BuyBtn.SetActive (true);
		}
	}
	
	
	
	
	public void T_Right_ArrowClick()
	{
		// Hides the current tyre and its prop, shows the next pair, then advances the index. The
		// left-arrow and vehicle handlers mirror this.
		Tyres [CurrentTyre].SetActive (false);
		TyreProp [CurrentTyre].SetActive (false);
		TyreProp [CurrentTyre+1].SetActive (true);
		Tyres [CurrentTyre + 1].SetActive (true);
		
		CurrentTyre++;
	}
	
	public void T_Left_ArrowClick()
	{
		Tyres [CurrentTyre].SetActive (false);
		Tyres [CurrentTyre - 1].SetActive (true);
		TyreProp [CurrentTyre].SetActive (false);
		TyreProp [CurrentTyre-1].SetActive (true);
		CurrentTyre--;
		
	}
	
	
	public void V_Right_ArrowClick()
	{
		Vehicles [CurrentVehicle].SetActive (false);
		VehicleProp [CurrentVehicle].SetActive (false);
		VehicleProp [CurrentVehicle+1].SetActive (true);
		Vehicles [CurrentVehicle + 1].SetActive (true);
		
		CurrentVehicle++;
	}
	
	public void V_Left_ArrowClick()
	{
		Vehicles [CurrentVehicle].SetActive (false);
		Vehicles [CurrentVehicle - 1].SetActive (true);
		VehicleProp [CurrentVehicle].SetActive (false);
		VehicleProp [CurrentVehicle-1].SetActive (true);
		CurrentVehicle--;
		
	}
	
	
	
	
	
	/// <summary>
	/// Paint arrows swap only within Paint_Buses and have no prop objects.
	/// </summary>
	public void P_Right_ArrowClick()
	{
		Paint_Buses [CurrentPaint].SetActive (false);
		Paint_Buses [CurrentPaint + 1].SetActive (true);
		CurrentPaint++;
	}
	
	public void P_Left_ArrowClick()
	{
		Paint_Buses [CurrentPaint].SetActive (false);
		Paint_Buses [CurrentPaint - 1].SetActive (true);
		CurrentPaint--;
	}
	
	
	void CheckPaint()
	{
		// Vehicle 0 maps to Paint1_Buses and vehicle 1 to Paint2_Buses. Any other index leaves the
		// previous contents in place.
		if (CurrentVehicle == 0) 
		{
			Paint_Buses [0] = Paint1_Buses [0];
			Paint_Buses [1] = Paint1_Buses [1];
			Paint_Buses [2] = Paint1_Buses [2];
			Paint_Buses [3] = Paint1_Buses [3];
		} 
		else if (CurrentVehicle == 1) 
		{
			Paint_Buses [0] = Paint2_Buses [0];
			Paint_Buses [1] = Paint2_Buses [1];
			Paint_Buses [2] = Paint2_Buses [2];
			Paint_Buses [3] = Paint2_Buses [3];
		}
	}

	/// <summary>
	/// Acts only on the active tab and only when its item is not owned. The matching
	/// StoreScore.Can* flag decides success. On success, a stored 2500 drops to 1500, the Got* pref
	/// is set to 1 and BuyOkbtn later hides the lock.
	/// </summary>
	public void BuyBtnClick()
	{
		if (TyreActive) 
		{
			if(!StoreScore.isTyre)
			{
				if(StoreScore.CanTyre)
				{
					BuyDialog.SetActive(true);
					PlayerPrefs.SetInt("Score" , (PlayerPrefs.GetInt("Score")) - 1000);
					PlayerPrefs.SetInt("GotTyre" , 1);
				}
				else
				{
					NotEnoughDialog.SetActive(true);
				}
			}

		}
		else if(VehicleActive)
		{
			if(!StoreScore.isUpgrade)
			{
				if(StoreScore.CanUpgrade)
				{
					BuyDialog.SetActive(true);
					PlayerPrefs.SetInt("Score" , (PlayerPrefs.GetInt("Score")) - 1000);
					PlayerPrefs.SetInt("GotUpgrade" , 1);
				}
				else
				{
					NotEnoughDialog.SetActive(true);
				}
			}
		}
		else if(PaintActive)
		{
			if(!StoreScore.isPaint)
			{
				if(StoreScore.CanPaint)
				{
					BuyDialog.SetActive(true);
					PlayerPrefs.SetInt("Score" , (PlayerPrefs.GetInt("Score")) - 1000);
					PlayerPrefs.SetInt("GotPaint" , 1);
				}
				else
				{
					NotEnoughDialog.SetActive(true);
				}
			}
		}
	}

	public void NotEnoughOkBtn()
	{
		NotEnoughDialog.SetActive(false);
	}

	public void BuyOkbtn()
	{
		BuyDialog.SetActive(false);
		LockImg.SetActive(false);
		BuyBtn.SetActive(false);
	}
	
	/// <summary>
	/// Each chosen index is saved only when StoreScore reports that item as owned.
	/// </summary>
	public void NextBtnClick()
	{
		Application.LoadLevel(Application.loadedLevel+1);
		if (StoreScore.isUpgrade) 
		{
			PlayerPrefs.SetInt ("Vehicle", CurrentVehicle);
		}
		if (StoreScore.isPaint) 
		{
			PlayerPrefs.SetInt ("Color", CurrentPaint);
		}
		if (StoreScore.isTyre) 
		{
			PlayerPrefs.SetInt ("Tyre", CurrentTyre);
		}
	}
	
	
	public void BackBtnClick()
	{
		Application.LoadLevel(Application.loadedLevel-1);
	}

	

	
	
}
