/*
 * Drives the main menu: the public methods play a click through the main camera's audio source and
 * swap which panels are active. Sound, control side and quality are kept in PlayerPrefs under
 * "Sound", "Control" and "Quality". Each button flips or cycles the stored value, then the
 * matching status method reapplies it and updates its label. Start applies all three stored
 * settings at launch, so saved choices take effect before any input, and Escape in Update closes
 * whichever layer is on top.
 */
using UnityEngine;
using UnityEngine.UI;


public class menu_handler : MonoBehaviour {
	
	
	public GameObject vehicle_cat;
	public GameObject menu_cat;
	public GameObject Quit_Panel;
	public GameObject option_panel;
	public GameObject window_lights;
	public GameObject cookie_light;
	public GameObject cookie_sprite;
	public GameObject loading_panel;
	public GameObject buy_button;
	/// <summary>
	/// Looked up by the MainCamera tag in Start; every method that plays the click sound goes
	/// through it.
	/// </summary>
	private GameObject main_cam;



	public Text sound_text;
	public Text Control_text;
	public Text Quality_text;
	public AudioClip button_click;
	
	
	// Use this for initialization
	void Awake () {

		// The null check lets the menu run when no analytics object exists in the scene.
		if(GoogleAnalyticsV3.instance != null )
		{
			
			GoogleAnalyticsV3.instance.LogScreen("Main Menu");
			
		}
		
	}

	void Start () {
		AdmobAd.Instance ().LoadInterstitialAd (true);
		AdmobAd.Instance ().ShowBannerAd ();

		Quit_Panel.SetActive(false);
		menu_cat.SetActive (true);

		// Reapplies the saved quality, lights and labels before the first frame, so the menu
		// matches the stored prefs.
		Quality_settings();

		Sound_status();
		control_check();

		vehicle_cat.SetActive(false);
		main_cam = GameObject.FindGameObjectWithTag("MainCamera");
	}

	/// <summary>
	/// Escape closes the top layer in order. In the vehicle view it returns to the menu unless the
	/// buy button is showing. Otherwise it closes the options panel, or else toggles the quit
	/// prompt while no loading panel is visible.
	/// </summary>
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape)) {

			if (vehicle_cat.activeInHierarchy) {
				if (!buy_button.activeInHierarchy) {
					veh_to_menu ();
				}
			} else if (option_panel.activeInHierarchy) {
				Option ();
			} else if (!loading_panel.activeInHierarchy) {
				Quit ();
			}
		}
	}
	public void menu_to_veh (){

		main_cam.GetComponent<AudioSource>().PlayOneShot(button_click,0.7f);
		menu_cat.SetActive (false);
		vehicle_cat.SetActive (true);
	}

	public void veh_to_menu (){
		
		main_cam.GetComponent<AudioSource>().PlayOneShot(button_click,0.7f);
		menu_cat.SetActive (true);
		vehicle_cat.SetActive (false);
	}

	public void Quit_yes (){

		main_cam.GetComponent<AudioSource>().PlayOneShot(button_click,0.7f);
		if(GoogleAnalyticsV3.instance != null )
		{
			
			GoogleAnalyticsV3.instance.LogScreen("Quit: Yes ");
			
		}

		Application.Quit ();
	}
	
	/// <summary>
	/// Works as a toggle. If the quit prompt is open, it is closed and logged as No, and the menu
	/// returns; otherwise the prompt opens and the menu is hidden.
	/// </summary>
	public void Quit (){

		main_cam.GetComponent<AudioSource>().PlayOneShot(button_click,0.7f);
		if (Quit_Panel.activeInHierarchy==true) {

			if(GoogleAnalyticsV3.instance != null )
			{
				
				GoogleAnalyticsV3.instance.LogScreen("Quit: No ");
				
			}
			Quit_Panel.SetActive(false);
			menu_cat.SetActive (true);
		}
		else{
			
			if(GoogleAnalyticsV3.instance != null )
			{
				
				GoogleAnalyticsV3.instance.LogScreen("Preclose");
				
			}

			Quit_Panel.SetActive(true);
			menu_cat.SetActive (false);
		}
		
	}
	
	/// <summary>
	/// Toggles the options panel, hiding the menu while the panel is open.
	/// </summary>
	public void Option(){

		main_cam.GetComponent<AudioSource>().PlayOneShot(button_click,0.7f);
		if (option_panel.activeInHierarchy==true) {			
			
			option_panel.SetActive(false);
			menu_cat.SetActive (true);
		}
		else{
			
			option_panel.SetActive(true);
			menu_cat.SetActive (false);
		}
	}

	public void Rateus(){

		main_cam.GetComponent<AudioSource>().PlayOneShot(button_click,0.7f);
		if(GoogleAnalyticsV3.instance != null )
		{
			
			GoogleAnalyticsV3.instance.LogScreen("Quit: Rate ");
			
		}
		Time.timeScale = 0;
		Application.OpenURL ("https://play.google.com/store/apps/details?" +
		                     "id=com.ElvoMex.PoliceCarOffroadDriving");
	}
	
	/// <summary>
	/// Flips the stored flag between 1 and 0 and sets the listener volume to match. Any other
	/// stored value is left unchanged before the label refresh.
	/// </summary>
	public void Sound(){
		
		main_cam.GetComponent<AudioSource>().PlayOneShot(button_click,0.7f);
		if(PlayerPrefs.GetInt("Sound",1) == 0)
			
		{
			
			AudioListener.volume =1;
			PlayerPrefs.SetInt("Sound",1);
			
		}
		
		else if(PlayerPrefs.GetInt("Sound",1) == 1)
		{
			
			AudioListener.volume =0;
			PlayerPrefs.SetInt("Sound",0);
			
		}
		
		Sound_status();
	}
	
	/// <summary>
	/// Treats an unset key as 1, meaning on. Values other than 0 or 1 leave both the volume and the
	/// label untouched.
	/// </summary>
	void Sound_status(){
		
		if(PlayerPrefs.GetInt("Sound",1) == 0)
			
		{
			
			AudioListener.volume =0;
			sound_text.text = "Off";
			
		}
		
		else if(PlayerPrefs.GetInt("Sound",1) == 1)
		{
			
			AudioListener.volume =1;
			sound_text.text = "On";
			
		}
		
	}

	/// <summary>
	/// Swaps the stored side between Left and Right, with Left as the default, then refreshes only
	/// the label.
	/// </summary>
	public void Control(){
		
		main_cam.GetComponent<AudioSource>().PlayOneShot(button_click,0.7f);
		if(PlayerPrefs.GetString("Control","Left") == "Left")
			
		{
			
			
			PlayerPrefs.SetString("Control", "Right");
			
		}
		
		else if(PlayerPrefs.GetString("Control","Left") == "Right")
		{
			
			
			PlayerPrefs.SetString("Control", "Left");
			
		}
		
		control_check();
		
	}

	/// <summary>
	/// Cycles Low to Medium to High and back to Low. An unset key counts as Medium, so the first
	/// press selects High.
	/// </summary>
	public void Quality(){
		
		main_cam.GetComponent<AudioSource>().PlayOneShot(button_click,0.7f);
		if(PlayerPrefs.GetString("Quality","Medium") == "Low")
			
		{
			
			
			PlayerPrefs.SetString("Quality", "Medium");
			
		}
		
		else if(PlayerPrefs.GetString("Quality","Medium") == "Medium")
		{
			
			
			PlayerPrefs.SetString("Quality", "High");
			
		}

		else if(PlayerPrefs.GetString("Quality","Medium") == "High")
		{
			
			
			PlayerPrefs.SetString("Quality", "Low");
			
		}

		Quality_settings();
		
	}
	
	void control_check (){
		
		if(PlayerPrefs.GetString("Control","Left") == "Left")
			
		{
			
			Control_text.text = "Left";
			
		}
		
		else if(PlayerPrefs.GetString("Control","Left") == "Right")
		{
			
			Control_text.text = "Right";
			
		}
		
	}

	/// <summary>
	/// Maps the stored name to a quality level and light setup. Medium uses level 3 with the cookie
	/// sprite and window lights; High uses 5 with the cookie light in place of the sprite; Low uses
	/// 0 with only the sprite. An unknown string leaves everything unchanged.
	/// </summary>
	void Quality_settings(){

		if(PlayerPrefs.GetString("Quality","Medium") == "Medium")

		{

			QualitySettings.SetQualityLevel(3);

			cookie_sprite.SetActive(true);
			window_lights.SetActive(true);
			cookie_light.SetActive(false);

			Quality_text.text = "Medium";

		}
		
		else if(PlayerPrefs.GetString("Quality","Medium") == "High")
		{
			
			QualitySettings.SetQualityLevel (5);
			window_lights.SetActive(true);

			cookie_sprite.SetActive(false);
			cookie_light.SetActive(true);

			Quality_text.text = "High";
			
		}

		else if(PlayerPrefs.GetString("Quality","Medium") == "Low")
		{
			QualitySettings.SetQualityLevel (0);
			cookie_sprite.SetActive(true);
			window_lights.SetActive(false);

			cookie_light.SetActive(false);

			Quality_text.text = "Low";
			
		}

	}
}
