/*
 * Runs the main menu. It switches UI panels for the intro, level grid, train carousel, store,
 * settings and share screens, locks level buttons past saved progress, sells trains for coins and
 * starts the GamePlay scene. Everything that must outlive the scene goes through PlayerPrefs:
 * Level and MaxLevelNo hold progress, COINS and train1 to train3 hold purchases, TrainSelect and
 * TrainTex hold the chosen train, and Sound and AdNet hold settings. Start resets the panels and
 * the train choice. Update then re-applies locks, ownership and sound state every frame, while the
 * public methods change screens or the train choice.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class MainMenuController : MonoBehaviour {

	/// <summary>
	/// Hidden by Update once the AdNet preference is 1.
	/// </summary>
	public GameObject     Ad;

	public GameObject MainSelection;
	public GameObject LevelSelection;
	public GameObject intro;
	public GameObject TrainSel;
	public GameObject TrainSel1;
	public   GameObject SettingsMenu;
	public GameObject StoreMenu;
	public GameObject ShareMenuu;
	public   GameObject Audio;
	public   GameObject  mute;
	public   GameObject  unmute;
	/// <summary>
	/// Level buttons in order. Index i matches the value i that the L methods write to Level, and
	/// each entry needs a BoxCollider and a UISprite.
	/// </summary>
	public   GameObject[] Levels;
	public   GameObject  loadingScr;
	public GameObject costy;
	public GameObject SelCam;
	public GameObject Next1;
	public GameObject Next2;
	public GameObject Next3;
	public GameObject Prev1;
	public GameObject Prev2;
	public GameObject Prev3;
	public GameObject playnow;
	public GameObject Buy1;
	public GameObject Buy2;
	public GameObject Buy3;
	/// <summary>
	/// Shows the price of the train on display when that train is not owned.
	/// </summary>
	public    UILabel Cost;




	 


	/// <summary>
	/// Highest level index that Update unlocks, one past MaxLevelNo; for example, MaxLevelNo 4
	/// gives 5, which opens buttons 0 to 5.
	/// </summary>
	public int l;
	/// <summary>
	/// One-shot flags. Each loop in Update clears its flag when it reaches its final index, so the
	/// locks are applied once and not redone every frame.
	/// </summary>
	bool lockLevels=true;
	bool unlockLevels=true;
	public int TrainCost1;
	public int TrainCost2;
	public int TrainCost3;

	/// <summary>
	/// Copy of Levels.LongLength, refreshed each frame just before the lock loop uses it as its
	/// bound.
	/// </summary>
	long  levelCount;
	/// <summary>
	/// Animator on SelCam, fetched in Start. The next and prev methods play carousel states on it,
	/// so Start must have run before they are called.
	/// </summary>
	Animator anim;

	/// <summary>
	/// Shows only MainSelection and intro, resets the train choice and reads progress.
	/// </summary>
	void  Start () {

		SettingsMenu.SetActive (false);
		StoreMenu.SetActive (false);
		MainSelection.SetActive (true);
		ShareMenuu.SetActive (false);
		intro.SetActive (true);
		LevelSelection.SetActive (false);
		TrainSel.SetActive (false);
		TrainSel1.SetActive (false);
		loadingScr.SetActive (false);
		costy.SetActive (false);

		// Each visit to the menu starts on train 0, which needs no purchase; TextureChange reads
		// TrainTex later to pick the train's texture.
		PlayerPrefs.SetInt ("TrainTex", 0);
		PlayerPrefs.SetInt ("TrainSelect", 0);

		if (PlayerPrefs.GetInt ("train1") == 1) {
			PlayerPrefs.SetInt ("train1", 1);
		}if (PlayerPrefs.GetInt ("train2") == 1) {
			PlayerPrefs.SetInt ("train2", 1);
		}if (PlayerPrefs.GetInt ("train3") == 1) {
			PlayerPrefs.SetInt ("train3", 1);
		}



		// On a fresh install GetInt returns 0 for the missing key, so l is 1 and buttons 0 and 1
		// open.
		l = PlayerPrefs.GetInt ("MaxLevelNo")+1;

		anim = SelCam.GetComponent<Animator> ();

		// Buy buttons start hidden; the next and prev methods reveal the one for the train on show
		// when it is not owned.
		Buy1.SetActive (false);
		Buy2.SetActive (false);
		Buy3.SetActive (false);
	}





	/// <summary>
	/// Goes from the main panel to the level grid; Update then hides intro because the grid is
	/// active.
	/// </summary>
	public   void MenuPlay(){
		MainSelection.SetActive (false);
		LevelSelection.SetActive (true);
	}
	/// <summary>
	/// Hides every menu panel and shows only the loading screen, ready for the scene change in
	/// PlayNow.
	/// </summary>
	void ShowLoading(){
		SettingsMenu.SetActive (false);
		StoreMenu.SetActive (false);
		MainSelection.SetActive (false);
		ShareMenuu.SetActive (false);
		intro.SetActive (false);
		LevelSelection.SetActive (false);
		TrainSel.SetActive (false);
		TrainSel1.SetActive (false);
		loadingScr.SetActive (true);
	}
	/// <summary>
	/// Re-applies state from PlayerPrefs every frame, so purchases and sound changes made by button
	/// methods appear on the next frame without further calls.
	/// </summary>
	void   Update () {
		
		levelCount = Levels.LongLength;
		if (PlayerPrefs.GetInt("AdNet")==1) {
			Ad.SetActive(false);

		}
		// Locks every button after the last chosen Level by turning its collider off and dimming
		// its sprite to 0.8 alpha. If Level+1 is already at or past the array end, the loop body
		// never runs and the flag stays set, so the loop is tried again each frame.
		if (lockLevels==true) {
			
			for  (int i = PlayerPrefs.GetInt ("Level")+1 ;  i < levelCount ; i++) {
				Levels[i].GetComponent<BoxCollider>().enabled = false;
				Levels[i].GetComponent<UISprite>().alpha=0.8f;
				if (i>=Levels.Length-1) {
					lockLevels=false;
				}
			}
		}
		// Runs after the lock loop in the same frame, so it wins for indices up to l. With 20
		// buttons, Level 2 and MaxLevelNo 4, the lock loop disables 3 to 19 and this loop
		// re-enables 5 down to 0, leaving 0 to 5 open. Mathf.Min keeps j inside the array when l
		// passes the last index.
		if(unlockLevels==true){
			
			for  (int j = Mathf.Min (l, Levels.Length-1);  j >= 0 ; j--) {
				
				Levels[j].GetComponent<BoxCollider>().enabled = true;
				Levels[j].GetComponent<UISprite>().alpha=1 ;
				if (j==0) {
					unlockLevels=false;
				}
			}
		}
		// Escape is the Android back button. GetKeyDown is true only on the frame it goes down, so
		// holding it steps back one panel and does not go on to quit.
		if (Input.GetKeyDown("escape")&&intro.activeSelf) {
			Exit ();
		}
		// Tested after the intro check, so the intro this branch re-shows cannot also trigger Exit
		// in the same frame. From the level grid, back returns to the main panel.
		if (Input.GetKeyDown ("escape")&&LevelSelection.activeSelf) {
			intro.SetActive (true);
			MainSelection.SetActive (true);
			LevelSelection.SetActive (false);
			TrainSel.SetActive (false);
			TrainSel1.SetActive (false);
		}
		// From the train carousel, back returns to the level grid. This comes after the grid
		// check, so the grid it shows does not also drop to the main panel in the same frame.
		if (Input.GetKeyDown ("escape") && TrainSel1.activeSelf) {
			intro.SetActive(false);
			MainSelection.SetActive (false);
			LevelSelection.SetActive (true);
			TrainSel.SetActive (false);
			TrainSel1.SetActive (false);
		}

		// Keeps intro hidden whenever the level grid is up, which undoes the intro that
		// Storebackbtn and TrianSelBack turn on.
		if(LevelSelection.activeSelf){
		intro.SetActive (false);
		}
		// The price tag is not left showing alongside the play button.
		if( playnow.activeSelf){
			costy.SetActive (false);
		}

		// An owned train loses its Buy button and the play button is shown. The buy methods only
		// change PlayerPrefs and rely on these checks to update the screen.
		if (PlayerPrefs.GetInt ("train1") == 1) {
			Buy1.SetActive(false);
			playnow.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("train2") == 1) {
			Buy2.SetActive(false);
			playnow.SetActive(true);
		}
		if (PlayerPrefs.GetInt ("train3") == 1) {
			Buy3.SetActive(false);
			playnow.SetActive(true);
		}

		// Sound 1 means muted and 0 means on; any other value leaves Audio as it is.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
			Audio.SetActive (false);
		}
		if (PlayerPrefs.GetInt ("Sound") == 0) {
			Audio.SetActive (true);
		}


	}


	/// <summary>
	/// Spends TrainCost1 coins if the balance covers them, marks train1 owned and selects texture
	/// index 1. For example, 500 coins and a cost of 300 leave 200. With too few coins nothing is
	/// saved and only a console message is printed.
	/// </summary>
	public void buy1(){
		

		if (PlayerPrefs.GetInt ("COINS") >= TrainCost1) {
			PlayerPrefs.SetInt ("COINS", PlayerPrefs.GetInt ("COINS") - TrainCost1);
			PlayerPrefs.SetInt ("train1", 1);
			PlayerPrefs.SetInt ("TrainTex", 1);

		} else {
			print ("NOt Enough COins");
		}

	}
	/// <summary>
	/// Same as buy1 for train2, with texture index 2.
	/// </summary>
	public void buy2(){


		if (PlayerPrefs.GetInt ("COINS") >= TrainCost2) {
			PlayerPrefs.SetInt ("COINS", PlayerPrefs.GetInt ("COINS") - TrainCost2);
			PlayerPrefs.SetInt ("train2", 1);
			PlayerPrefs.SetInt ("TrainTex", 2);

		} else {
			print ("NOt Enough COins");
		}
	}
	/// <summary>
	/// Same as buy1 for train3, with texture index 3.
	/// </summary>
	public void buy3(){


		if (PlayerPrefs.GetInt ("COINS") >= TrainCost3) {
			PlayerPrefs.SetInt ("COINS", PlayerPrefs.GetInt ("COINS") - TrainCost3);
			PlayerPrefs.SetInt ("train3", 1);
			PlayerPrefs.SetInt ("TrainTex", 3);

		} else {
			print ("NOt Enough COins");
		}
	}

	/// <summary>
	/// Returns from the level grid to the main panel with intro.
	/// </summary>
	public void LevelSelBack(){
		intro.SetActive (true);
		MainSelection.SetActive (true);
		LevelSelection.SetActive (false);
		TrainSel.SetActive (false);
		TrainSel1.SetActive (false);
	}
	/// <summary>
	/// Application.Quit is ignored when running in the editor.
	/// </summary>
	public void Exit(){
		Application.Quit ();
	}
	/// <summary>
	/// L1 to L20 each store a zero-based index in Level, from 0 for L1 up to 19 for L20, then open
	/// the train carousel. The lock loop and the result screen read this value back.
	/// </summary>
	public void L1(){
		PlayerPrefs.SetInt ("Level", 0);
		TrainSelPlay ();

	}
	public void L2(){
		PlayerPrefs.SetInt ("Level", 1);
 
		TrainSelPlay ();
	}
	public void L3(){
		PlayerPrefs.SetInt ("Level", 2);

		TrainSelPlay ();
	}public void L4(){
		PlayerPrefs.SetInt ("Level", 3);

		TrainSelPlay ();
	}
	public void L5(){
		PlayerPrefs.SetInt ("Level", 4);

		TrainSelPlay ();
	}public void L6(){
		PlayerPrefs.SetInt ("Level", 5);

		TrainSelPlay ();
	}public void L7(){
		PlayerPrefs.SetInt ("Level", 6);

		TrainSelPlay ();
	}public void L8(){
		PlayerPrefs.SetInt ("Level", 7);

		TrainSelPlay ();
	}public void L9(){
		PlayerPrefs.SetInt ("Level", 8);

		TrainSelPlay ();
	}public void L10(){
		PlayerPrefs.SetInt ("Level", 9);

		TrainSelPlay ()  ;
	}public void L11(){
		PlayerPrefs.SetInt ("Level", 10);

		TrainSelPlay () ;
	}public void L12(){
		PlayerPrefs.SetInt ("Level", 11);

		TrainSelPlay () ;
	}public void L13(){
		PlayerPrefs.SetInt ("Level", 12);

		TrainSelPlay () ;
	}public void L14(){
		PlayerPrefs.SetInt ("Level", 13);

		TrainSelPlay () ;
	}public void L15(){
		PlayerPrefs.SetInt ("Level", 14);

		TrainSelPlay () ;
	}public void L16(){
		PlayerPrefs.SetInt ("Level", 15);

		TrainSelPlay () ;
	}public void L17(){
		PlayerPrefs.SetInt ("Level", 16);

		TrainSelPlay () ;
	}public void L18(){
		PlayerPrefs.SetInt ("Level", 17);

		TrainSelPlay () ;
	}public void L19(){
		PlayerPrefs.SetInt ("Level", 18);

		TrainSelPlay ();
	}public void L20(){
		PlayerPrefs.SetInt ("Level", 19);

		TrainSelPlay () ;
	}
	/// <summary>
	/// Opens the store's developer page through Application.OpenURL.
	/// </summary>
	public void MoreGames()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	/// <summary>
	/// Saves Sound as 1, silences Audio at once and swaps the buttons so only unmute is offered.
	/// Update keeps Audio off from then on.
	/// </summary>
	public void MuteSound(){
		PlayerPrefs.SetInt ("Sound", 1);
		Audio.SetActive (false);
		unmute.SetActive (true);
		mute.SetActive (false);
	}

	/// <summary>
	/// Reverse of MuteSound: sets Sound to 0, turns Audio on and shows only the mute button.
	/// </summary>
	public void UnMute(){
		PlayerPrefs.SetInt ("Sound", 0);
		Audio.SetActive (true);
		unmute.SetActive (false);
		mute.SetActive (true);
	}
	/// <summary>
	/// Goes back to the main panel with intro and also closes settings.
	/// </summary>
	public void Home(){
		intro.SetActive (true);
		MainSelection.SetActive (true);
		LevelSelection.SetActive (false);
		TrainSel.SetActive (false);
		TrainSel1.SetActive (false);
		SettingsMenu.SetActive (false);
	}
	/// <summary>
	/// Shows settings over the intro, with every other main panel hidden.
	/// </summary>
	public void SettingsButton(){
		SettingsMenu.SetActive (true);
		intro.SetActive (true);
		TrainSel1.SetActive (false);

		MainSelection.SetActive (false);
		LevelSelection.SetActive (false);
		TrainSel.SetActive (false);
	}
	/// <summary>
	/// Opens both train carousel panels; the L methods call this after storing the level.
	/// </summary>
	public   void TrainSelPlay(){
		intro.SetActive (false);
		MainSelection.SetActive (false);
		LevelSelection.SetActive (false);
		TrainSel.SetActive (true);
		TrainSel1.SetActive (true);
	}

	/// <summary>
	/// Closes the carousel and returns to the level grid.
	/// </summary>
	public	void TrainSelBack(){
		intro.SetActive (false);
		MainSelection.SetActive (false);
		LevelSelection.SetActive (true);
		TrainSel.SetActive (false);
		TrainSel1.SetActive (false);
	}

	/// <summary>
	/// Carousel step from train 0 to train 1. At position k only Prev k and Next k+1 stay active,
	/// so each button moves one place. TrainSelect follows the position, but TrainTex changes only
	/// for an owned train; on an unowned train it keeps the last owned or bought index while the
	/// Buy button and price show.
	/// </summary>
	public void next1(){
		Prev1.SetActive (true);
		Prev2.SetActive (false);
		Prev3.SetActive (false);
		Next1.SetActive (false);
		Next2.SetActive (true);
		Next3.SetActive (false);


		// These state names must match states in SelCam's animator controller.
		anim.Play ("TrainSElAnim");
		PlayerPrefs.SetInt ("TrainSelect", 1);

		if (PlayerPrefs.GetInt ("train1") == 1) {
			PlayerPrefs.SetInt ("TrainTex", 1);
			Buy1.SetActive(false);
			Buy2.SetActive(false);
			Buy3.SetActive(false);
			playnow.SetActive(true);
	
		} else {
			Buy1.SetActive (true);
			Buy2.SetActive (false);
			Buy3.SetActive (false);
			playnow.SetActive (false);
			costy.SetActive (true);
			// Concatenating with string.Empty turns the int cost into text, so 300 becomes "300".
			Cost.text = string.Empty + TrainCost1;

		}

	}
	/// <summary>
	/// Step from train 1 to train 2, following the same pattern as next1 with train2 and
	/// TrainCost2.
	/// </summary>
	public void next2(){
		Prev1.SetActive (false);
		Prev2.SetActive (true);
		Prev3.SetActive (false);
		Next1.SetActive (false);
		Next2.SetActive (false);
		Next3.SetActive (true);

		anim.Play ("TrainSElAnim1");
		PlayerPrefs.SetInt ("TrainSelect", 2);
		if (PlayerPrefs.GetInt ("train2") == 1) {
			PlayerPrefs.SetInt ("TrainTex", 2);
			Buy1.SetActive(false);
			Buy2.SetActive(false);
			Buy3.SetActive(false);
			playnow.SetActive(true);
		} else {
			Buy2.SetActive (true);
			Buy1.SetActive (false);
			Buy3.SetActive (false);
			costy.SetActive (true);
			Cost.text = string.Empty+TrainCost2;
			playnow.SetActive (false);
		}

	}public void next3(){
		
		// Moves to train 3, the last place, so no Next button stays active.
		Prev1.SetActive (false);
		Prev2.SetActive (false);
		Prev3.SetActive (true);
		Next1.SetActive (false);
		Next2.SetActive (false);
		Next3.SetActive (false);
		anim.Play ("TrainSElAnim2");
		PlayerPrefs.SetInt ("TrainSelect", 3);
		if (PlayerPrefs.GetInt ("train3") == 1) {
			PlayerPrefs.SetInt ("TrainTex", 3);
			Buy1.SetActive(false);
			Buy2.SetActive(false);
			Buy3.SetActive(false);
			playnow.SetActive(true);
		} else {
			Buy3.SetActive (true);
			Buy1.SetActive (false);
			Buy2.SetActive (false);
			playnow.SetActive (false);
			costy.SetActive (true);
			Cost.text = string.Empty+TrainCost3;
		}

	}public void prev1(){
		
		// Returns to train 0, which is always playable: TrainTex and TrainSelect go to 0, the
		// price is cleared and the play button is shown.
		Prev1.SetActive (false);
		Prev2.SetActive (false);
		Prev3.SetActive (false);
		Next1.SetActive (true);
		Next2.SetActive (false);
		Next3.SetActive (false);
		anim.Play ("TrainSElAnimPrev1");
		PlayerPrefs.SetInt ("TrainTex", 0);
		PlayerPrefs.SetInt ("TrainSelect", 0);
		costy.SetActive (false);
		Cost.text = string.Empty;
		playnow.SetActive (true);
		Buy1.SetActive (false);
		Buy2.SetActive (false);
		Buy3.SetActive (false);
		

	}public void prev2(){
	
		// Steps back from train 2 to train 1 and shows either its Buy button or the play button,
		// as next1 does.
		Prev1.SetActive (true);
		Prev2.SetActive (false);
		Prev3.SetActive (false);
		Next1.SetActive (false);
		Next2.SetActive (true);
		Next3.SetActive (false);
		anim.Play ("TrainSElAnimprev2");
		PlayerPrefs.SetInt ("TrainSelect", 1);
		if (PlayerPrefs.GetInt ("train1") == 1) {
			PlayerPrefs.SetInt ("TrainTex", 1);
			Buy1.SetActive(false);
			Buy2.SetActive(false);
			Buy3.SetActive(false);
			playnow.SetActive(true);
			costy.SetActive(false);

		} else {
			Buy1.SetActive (true);
			Buy2.SetActive (false);
			Buy3.SetActive (false);
			playnow.SetActive (false);
			costy.SetActive (true);
			Cost.text = string.Empty+TrainCost1;

		}

	}public void prev3(){

		// Steps back from train 3 to train 2, as next2 does.
		Prev1.SetActive (false);
		Prev2.SetActive (true);
		Prev3.SetActive (false);
		Next1.SetActive (false);
		Next2.SetActive (false);
		Next3.SetActive (true);
		anim.Play ("TrainSElAnimPrev3");
		PlayerPrefs.SetInt ("TrainSelect", 2);
		if (PlayerPrefs.GetInt ("train2") == 1) {
			PlayerPrefs.SetInt ("TrainTex", 2);
			Buy1.SetActive(false);
			Buy2.SetActive(false);
			Buy3.SetActive(false);
			playnow.SetActive(true);
			costy.SetActive(false);
		} else {
			Buy2.SetActive (true);
			Buy1.SetActive (false);
			Buy3.SetActive (false);
			playnow.SetActive (false);
			costy.SetActive (true);
			Cost.text = string.Empty+TrainCost2;
		}

	}



	/// <summary>
	/// The loading panel is shown first. LoadScene completes on the next frame, so this frame is
	/// drawn with the loading panel up. The chosen level and train are already in PlayerPrefs for
	/// GamePlay.
	/// </summary>
	public void PlayNow(){
		ShowLoading ();
		SceneManager.LoadScene ("GamePlay");
	}
	/// <summary>
	/// Opens the store and hides the other panels. Intro keeps its current state and TrainSel1 ends
	/// up hidden either way.
	/// </summary>
	public void UnlockAllLevelBtn(){
		SettingsMenu.SetActive (false);
		StoreMenu.SetActive (true);
		MainSelection.SetActive (false);
		ShareMenuu.SetActive (false);
		if (intro.activeSelf) {
			intro.SetActive (true);
		}


	
		LevelSelection.SetActive (false);
		TrainSel.SetActive (false);
		if (TrainSel1.activeSelf) {
			TrainSel1.SetActive (false);
		}
		loadingScr.SetActive (false);
		costy.SetActive (false);
	}
	/// <summary>
	/// Like UnlockAllLevelBtn, except that TrainSel1 keeps whatever state it had.
	/// </summary>
	public void UnlockAllTrainBtn(){
		SettingsMenu.SetActive (false);
		StoreMenu.SetActive (true);
		MainSelection.SetActive (false);
		ShareMenuu.SetActive (false);
		if (intro.activeSelf) {
			intro.SetActive (true);
		}


	
		LevelSelection.SetActive (false);
		TrainSel.SetActive (false);
		if (TrainSel1.activeSelf) {
			TrainSel1.SetActive (true);
		}
		loadingScr.SetActive (false);
		costy.SetActive (false);
	}
	/// <summary>
	/// Closes the store onto the level grid. Intro is turned on here, but Update hides it again
	/// while the grid shows; TrainSel1 keeps its state.
	/// </summary>
	public void Storebackbtn(){
		SettingsMenu.SetActive (false);
		StoreMenu.SetActive (false);
		MainSelection.SetActive (false);
		LevelSelection.SetActive (true);
		intro.SetActive (true);
		ShareMenuu.SetActive (false);

		TrainSel.SetActive (false);
		if (intro.activeSelf) {
			intro.SetActive (true);
		}
		if(LevelSelection.activeSelf){
			LevelSelection.SetActive (true);
		}
		if (TrainSel1.activeSelf) {
			TrainSel1.SetActive (true);
		}
		loadingScr.SetActive (false);
		costy.SetActive (false);

	}public void StoreBtn(){
		// Opens the store over the main panel without touching any other panel.
		StoreMenu.SetActive (true);
		MainSelection.SetActive (false);

	

	}public void SettingsBack(){

		// Closes settings and returns to the main panel.
		SettingsMenu.SetActive (false);
		MainSelection.SetActive (true);
	}
	/// <summary>
	/// Like TrainSelBack, but it also turns intro on, which Update hides again because the level
	/// grid is active.
	/// </summary>
	public void TrianSelBack(){
		MainSelection.SetActive (false);
		TrainSel.SetActive (false);
		TrainSel1.SetActive (false);
		intro.SetActive (true);
		LevelSelection.SetActive (true);
	}
	/// <summary>
	/// Swaps settings for the share panel; ShareBtnBack swaps them back.
	/// </summary>
	public void ShareBtn(){
		SettingsMenu.SetActive (false);
		ShareMenuu.SetActive (true);
	}
	public void ShareBtnBack(){
		SettingsMenu.SetActive (true);
		ShareMenuu.SetActive (false);
	}
}
