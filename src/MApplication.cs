/*
 * Holds global game settings and screen layout in a lazily created singleton. The first read of
 * instance builds the object, which loads level data, a profile and localisation and applies the
 * saved volumes. It then runs resize to compute the visible area, the logical resolution, the
 * scale factor and the camera size. Other code reads level info, platform checks and pause state
 * through it.
 */
using UnityEngine;

public class MApplication
{
	public int TypeGame = 1;
	public int BombMax = 1;
	public float speed = 0.05f;
	public int power = 2;



	/// <summary>
	/// Set only by the instance getter, and assigned before resize runs, so resize's own read of
	/// instance returns this object instead of building another.
	/// </summary>
	private static MApplication _instance;
	public int currentLevel;
	private LevelsInfo levelsInfo;

	public BaseProfile profile;

	//coordonnees de la zone d'affichage
	public Rect viewArea;
	//coordonnees de la zone d'affichage dans le monde 3D
	public Rect worldViewArea;
	//dimentions de l'application
	public float appWidth;
	public float appHeight;

	/// <summary>
	/// Runs as a field initialiser, so the banner resource is read before the constructor body and
	/// before the first resize.
	/// </summary>
	public bool hasBanner = GetBannerFromFile();
	public bool useStars = true;

	public float scaleFactor = 1;

	
	private MApplication()
	{
		levelsInfo = new LevelsInfo("xml/levels");

		profile = new BaseProfile();	
		
		// The profile must already exist here, because both volumes are copied from it.
		MSound.volume = profile.soundVolume;
		MMusic.volume = profile.musicVolume;
		Localization.setDictionary ("xml/localisation");
		Localization.setLanguage ("language");
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
	
	public static MApplication instance
	{
		get
		{
			if(_instance == null)
			{
				_instance = new MApplication();
				_instance.resize();
			}
			return _instance;
		}
	}

	public bool isDesktop()
	{
		return Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsWebPlayer || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXWebPlayer;
	}

	public bool isWindowsStore()
	{
		return true;
	}
	
	public LevelInfo currentLevelInfo
	{
		get
		{
			// Returns null for any index outside the loaded list, for example -1 or levels.Count,
			// so callers must check the result.
			if(currentLevel >= 0 && currentLevel < levelsInfo.levels.Count)
			{
				return levelsInfo.levels[currentLevel];
			}
			return null;
		}
	}
	
	private static bool GetBannerFromFile()
	{
		try {
			// A missing resource makes the cast yield null and the .text read throw, and text that
			// is not a boolean fails to parse; both cases land in the catch and turn the banner
			// off.
			return bool.Parse((Resources.Load("banner") as TextAsset).text);
		}
		catch ( System.Exception) {
			Debug.LogError ("Banner file not found");
			return  false;
		}
	}
	
	/**
	 * Initialisation des variables de dimension de l'application
	 */
	public void resize()
	{
		//d'abord on récupère les dimentions du viewarea
		if(hasBanner)
		{
			MBanner.resize ();
		}
		// When the banner is shown, the view area leaves out a strip of MBanner.height pixels at
		// the low-y edge, so MBanner.resize must run first.
		viewArea.Set(0, hasBanner?MBanner.height:0, Screen.width, Screen.height - (hasBanner ? MBanner.height : 0));
		
		if(Screen.width > Screen.height)
		{
			//mode paysage
			appWidth = 1280;
			appHeight = 720;
		}
		else
		{
			//mode portrait
			appWidth = 720;
			appHeight = 1280;
		}



		//on calcul de rapport de la zone de jeu	  
		scaleFactor = Mathf.Max( viewArea.width / appWidth, viewArea.height / appHeight);

		// Gives a half-height of 3.6 world units in landscape and 6.4 in portrait.
		Camera.main.orthographicSize = 0.005f * MApplication.instance.appHeight;

		Vector3 topLeft = Camera.main.ScreenToWorldPoint(new Vector3(viewArea.x, viewArea.y, 0));
		Vector3 bottomRight = Camera.main.ScreenToWorldPoint(new Vector3(viewArea.xMax, viewArea.yMax, 0));
		// Built from the camera sized just above, so these lines must follow the orthographicSize
		// change.
		worldViewArea.Set(topLeft.x, topLeft.y, bottomRight.x-topLeft.x, bottomRight.y-topLeft.y);
	}
	
	/**
	 besoins de contrôler proprement la pause
	 */
	public bool pause
	{
		get { return Time.timeScale == 0; }
		// Any nonzero time scale reads as not paused, and unpausing always sets 1, which discards
		// any other scale.
		set { Time.timeScale = value ? 0 : 1; }
	}
}
