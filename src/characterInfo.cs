using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Firebase;
using Firebase.Unity.Editor;
using Firebase.Database;
using GoogleMobileAds.Api;
using System.Threading.Tasks;

public class characterInfo : MonoBehaviour {
	public List<GameObject> characters;
    public List<string> charactersinfo;
    public List<string> names;
    public List<string> killNames;
    public List<GameObject> charactersList;
    public List<Sprite>characterSprites;

    public List<GameObject> deadCharacters;
    public Sprite characterContainerSprite;
    public Sprite deadCharacterContainerSprite;
    private Image characterContainerImage;
    public string universeX;

    public GameObject info;

    public GameObject firstTimeDialog;
    public GameObject firstTimeSecondDialog;
    public GameObject firstTimeThirdDialog;
    private InterstitialAd interstitial;
    public Sprite fighter0;
    public Sprite fighter1;
    public Sprite fighter2;
    public Sprite fighter3;
    public Sprite fighter4;
    public Sprite fighter5;
    public Sprite fighter6;
    public Sprite fighter7;
    public Sprite fighter8;
    public Sprite fighter9;

    public AudioClip click;
    private AudioSource audioSource;
    private bool listening;

    void Awake() {

        characterSprites.Add(fighter0);
        characterSprites.Add(fighter1);
        characterSprites.Add(fighter2);
        characterSprites.Add(fighter3);
        characterSprites.Add(fighter4);
        characterSprites.Add(fighter5);
        characterSprites.Add(fighter6);
        characterSprites.Add(fighter7);
        characterSprites.Add(fighter8);
        characterSprites.Add(fighter9);

        // One entry per fighter, so getInfo fills slot i whatever order the reads finish in.
        charactersinfo = new List<string> (new string[10]);
        names = new List<string> (new string[10]);
        killNames = new List<string> (new string[10]);
        int firstTime = PlayerPrefs.GetInt ("firstTime", 1);

        if (firstTime == 1) {

            GameObject go = Instantiate (firstTimeDialog);
            go.transform.SetParent (this.transform.parent, false);

            foreach (Transform child in go.transform) {
                if (child.gameObject.tag == "infoclose") {
                    Button a = child.GetComponent<Button> ();
                    AddFirstListener (a, go);

                }
                if (child.gameObject.tag == "info") {
                    Text t = child.GetComponent<Text> ();
                    t.text = "Selecting a character will eliminate them like Zen Oh Sama does, but they will only be eliminated permanently when they are eliminated in the show, you can long press any character for more info about them";
                }

            }
        }
	}
    void Start(){

        Application.runInBackground = true;

        StartCoroutine (adCoroutine ());

        foreach(Transform child in transform) {
			if (child.gameObject.tag == "alive") {
				characters.Add (child.gameObject);
			}
		}
        foreach (Transform child in transform)
        {
            if (child.gameObject.tag == "alive")
            {
                charactersList.Add(child.gameObject);
            }
        }
        audioSource = this.GetComponentInChildren<AudioSource> ();

            InitializeFirebase ();


    }

	void InitializeFirebase() {
		FirebaseApp app = FirebaseApp.DefaultInstance;                		          

		app.SetEditorDatabaseUrl ("https://fighters-db.example/");
        /// Get the root reference location of the database.
        DatabaseReference reference = FirebaseDatabase.GetInstance (app).GetReference("universes");
		DatabaseReference universe = reference.Child (universeX);
		DatabaseReference fighter1Ref = universe.Child ("fighter1");
		DatabaseReference fighter2Ref = universe.Child ("fighter2");
        DatabaseReference fighter3Ref = universe.Child ("fighter3");
        DatabaseReference fighter4Ref = universe.Child ("fighter4");
        DatabaseReference fighter5Ref = universe.Child ("fighter5");
        DatabaseReference fighter6Ref = universe.Child ("fighter6");
        DatabaseReference fighter7Ref = universe.Child ("fighter7");
        DatabaseReference fighter8Ref = universe.Child ("fighter8");
        DatabaseReference fighter9Ref = universe.Child ("fighter9");
        DatabaseReference fighter10Ref = universe.Child ("fighter10");

        // InitializeFirebase runs again from HandleChildChanged, so this listener is added once.
        if (!listening) universe.ValueChanged += (object sender2, ValueChangedEventArgs e2) => {
                if (e2.DatabaseError != null)
                {
                    Debug.LogError(e2.DatabaseError.Message);
                }
                if (e2.Snapshot != null && e2.Snapshot.ChildrenCount > 0)
                {
                    foreach (var childSnapshot in e2.Snapshot.Children)
                    {
                    }
                }
            };
        listening = true;
        // InitializeFirebase runs again from HandleChildChanged, so the handler is removed first
        // to keep exactly one subscription.
        universe.ChildChanged -= HandleChildChanged;
        universe.ChildChanged += HandleChildChanged;

        fighter1Ref.GetValueAsync().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            } else if (task.IsCompleted) {

                DataSnapshot snapshot = task.Result;
                string name = snapshot.Child("name").GetValue(true).ToString();
                switch ( PlayerPrefs.GetInt(name, 0) )
                {
                    case 0:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("0"))
                        {
                            MyAliveCoroutine(0);
                            killedBy(0, string.Empty);
                        }
                        else
                        {
                            MyDeadCoroutine(0);
                            killedBy(0, snapshot.Child("erasedby").GetValue(true).ToString());
                        }
                        break;
                    case 1:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(0, snapshot.Child("erasedby").GetValue(true).ToString());
                        }

                        MyAliveCoroutine(0);
                        break;
                    case 2:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(0, snapshot.Child("erasedby").GetValue(true).ToString());
                        }

                        MyDeadCoroutine(0);

                        break;
                }
                    setName(0,name);
                    getInfo(0, snapshot.Child("info").GetValue(true).ToString(), snapshot.Child("name").GetValue(true).ToString(), snapshot.Child("eliminated").GetValue(true).ToString());
                killCount(0, snapshot.Child("killCount").GetValue(true).ToString());
                    marblelights.waitForDB = false;

            }
        }, TaskScheduler.FromCurrentSynchronizationContext());
		fighter2Ref.GetValueAsync().ContinueWith(task => {
			if (task.IsFaulted) {
				Debug.LogError(task.Exception.Message);
			} else if (task.IsCompleted) {

                DataSnapshot snapshot = task.Result;
                string name = snapshot.Child("name").GetValue(true).ToString();

                switch (PlayerPrefs.GetInt(name, 0))
                {
                    case 0:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("0"))
                        {
                            MyAliveCoroutine(1);
                            killedBy(1, string.Empty);
                        }
                        else
                        {
                            MyDeadCoroutine(1);
                            killedBy(1, snapshot.Child("erasedby").GetValue(true).ToString());
                        }
                        break;
                    case 1:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(1, snapshot.Child("erasedby").GetValue(true).ToString());
                        }
               
                        MyAliveCoroutine(1);
                        break;
                    case 2:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(1, snapshot.Child("erasedby").GetValue(true).ToString());
                        }

                        MyDeadCoroutine(1);

                        break;
                }
              
                setName(1, name);
                getInfo(1, snapshot.Child ("info").GetValue(true).ToString(), snapshot.Child ("name").GetValue(true).ToString (), snapshot.Child ("eliminated").GetValue (true).ToString ());
                killCount(1, snapshot.Child("killCount").GetValue(true).ToString());
                marblelights.waitForDB = false;


            }
		}, TaskScheduler.FromCurrentSynchronizationContext());
		fighter3Ref.GetValueAsync().ContinueWith(task => {
			if (task.IsFaulted) {
				Debug.LogError(task.Exception.Message);
			} else if (task.IsCompleted) {
                DataSnapshot snapshot = task.Result;
                string name = snapshot.Child("name").GetValue(true).ToString();

                switch (PlayerPrefs.GetInt(name, 0))
                {
                    case 0:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("0"))
                        {
                            MyAliveCoroutine(2);
                            killedBy(2, string.Empty);
                        }
                        else
                        {
                            MyDeadCoroutine(2);
                            killedBy(2, snapshot.Child("erasedby").GetValue(true).ToString());
                        }
                        break;
                    case 1:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(2,snapshot.Child("erasedby").GetValue(true).ToString());
                        }

                        MyAliveCoroutine(2);
                        break;
                    case 2:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(2, snapshot.Child("erasedby").GetValue(true).ToString());
                        }
                        MyDeadCoroutine(2);

                        break;
                }

                setName(2, name);
                getInfo(2, snapshot.Child ("info").GetValue(true).ToString(), snapshot.Child ("name").GetValue(true).ToString (), snapshot.Child ("eliminated").GetValue (true).ToString ());
                killCount(2, snapshot.Child("killCount").GetValue(true).ToString());
                marblelights.waitForDB = false;


            }
		}, TaskScheduler.FromCurrentSynchronizationContext());
		fighter4Ref.GetValueAsync().ContinueWith(task => {
			if (task.IsFaulted) {
				Debug.LogError(task.Exception.Message);
			} else if (task.IsCompleted) {
                DataSnapshot snapshot = task.Result;
                string name = snapshot.Child("name").GetValue(true).ToString();

                switch (PlayerPrefs.GetInt(name, 0))
                {
                    case 0:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("0"))
                        {
                            MyAliveCoroutine(3);
                            killedBy(3, string.Empty);
                        }
                        else
                        {
                            MyDeadCoroutine(3);
                            killedBy(3, snapshot.Child("erasedby").GetValue(true).ToString());
                        }
                        break;
                    case 1:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(3,snapshot.Child("erasedby").GetValue(true).ToString());
                        }

                        MyAliveCoroutine(3);
                        break;
                    case 2:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(3, snapshot.Child("erasedby").GetValue(true).ToString());
                        }

                        MyDeadCoroutine(3);


                        break;
                }
                setName(3, name);
                getInfo(3, snapshot.Child ("info").GetValue(true).ToString(), snapshot.Child ("name").GetValue(true).ToString (), snapshot.Child ("eliminated").GetValue (true).ToString ());
                killCount(3, snapshot.Child("killCount").GetValue(true).ToString());
                marblelights.waitForDB = false;


            }
		}, TaskScheduler.FromCurrentSynchronizationContext());
		fighter5Ref.GetValueAsync().ContinueWith(task => {
			if (task.IsFaulted) {
				Debug.LogError(task.Exception.Message);
			} else if (task.IsCompleted) {
                DataSnapshot snapshot = task.Result;
                string name = snapshot.Child("name").GetValue(true).ToString();

                switch (PlayerPrefs.GetInt(name, 0))
                {
                    case 0:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("0"))
                        {
                            MyAliveCoroutine(4);
                            killedBy(4, string.Empty);
                        }
                        else
                        {
                            MyDeadCoroutine(4);
                            killedBy(4, snapshot.Child("erasedby").GetValue(true).ToString());
                        }
                        break;
                    case 1:
                        if(snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(4, snapshot.Child("erasedby").GetValue(true).ToString());
                        }

                        MyAliveCoroutine(4);
                        break;
                    case 2:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(4, snapshot.Child("erasedby").GetValue(true).ToString());
                        }

                        MyDeadCoroutine(4);

                        break;
                }
                setName(4, name);
                getInfo(4, snapshot.Child ("info").GetValue(true).ToString(), snapshot.Child ("name").GetValue(true).ToString (), snapshot.Child ("eliminated").GetValue (true).ToString ());
                killCount(4, snapshot.Child("killCount").GetValue(true).ToString());
                marblelights.waitForDB = false;


            }
		}, TaskScheduler.FromCurrentSynchronizationContext());
		fighter6Ref.GetValueAsync().ContinueWith(task => {
			if (task.IsFaulted) {
				Debug.LogError(task.Exception.Message);
			} else if (task.IsCompleted) {
                DataSnapshot snapshot = task.Result;
                string name = snapshot.Child("name").GetValue(true).ToString();

                switch (PlayerPrefs.GetInt(name, 0))
                {
                    case 0:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("0"))
                        {
                            MyAliveCoroutine(5);
                            killedBy(5, string.Empty);
                        }
                        else
                        {
                            MyDeadCoroutine(5);
                            killedBy(5, snapshot.Child("erasedby").GetValue(true).ToString());
                        }
                        break;
                    case 1:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(5, snapshot.Child("erasedby").GetValue(true).ToString());
                        }

                        MyAliveCoroutine(5);
                        break;
                    case 2:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(5, snapshot.Child("erasedby").GetValue(true).ToString());
                        }
                        MyDeadCoroutine(5);

                        break;
                }
                setName(5, name);
                getInfo(5, snapshot.Child ("info").GetValue(true).ToString(), snapshot.Child ("name").GetValue(true).ToString (), snapshot.Child ("eliminated").GetValue (true).ToString ());
                killCount(5, snapshot.Child("killCount").GetValue(true).ToString());
                marblelights.waitForDB = false;


            }
		}, TaskScheduler.FromCurrentSynchronizationContext());
		fighter7Ref.GetValueAsync().ContinueWith(task => {
			if (task.IsFaulted) {
				Debug.LogError(task.Exception.Message);
			} else if (task.IsCompleted) {
                DataSnapshot snapshot = task.Result;
                string name = snapshot.Child("name").GetValue(true).ToString();

                switch (PlayerPrefs.GetInt(name, 0))
                {
                    case 0:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("0"))
                        {
                            MyAliveCoroutine(6);
                            killedBy(6, string.Empty);
                        }
                        else
                        {
                            MyDeadCoroutine(6);
                            killedBy(6, snapshot.Child("erasedby").GetValue(true).ToString());
                        }
                        break;
                    case 1:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(6, snapshot.Child("erasedby").GetValue(true).ToString());
                        }

                        MyAliveCoroutine(6);
                        break;
                    case 2:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(6, snapshot.Child("erasedby").GetValue(true).ToString());
                        }
                        MyDeadCoroutine(6);

                        break;
                }

                setName(6, name);
                getInfo(6, snapshot.Child ("info").GetValue(true).ToString(), snapshot.Child ("name").GetValue(true).ToString (), snapshot.Child ("eliminated").GetValue (true).ToString ());
                killCount(6, snapshot.Child("killCount").GetValue(true).ToString());
                marblelights.waitForDB = false;


            }
		}, TaskScheduler.FromCurrentSynchronizationContext());
		fighter8Ref.GetValueAsync().ContinueWith(task => {
			if (task.IsFaulted) {
				Debug.LogError(task.Exception.Message);
			} else if (task.IsCompleted) {

                DataSnapshot snapshot = task.Result;
                string name = snapshot.Child("name").GetValue(true).ToString();

                switch (PlayerPrefs.GetInt(name, 0))
                {
                    case 0:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("0"))
                        {
                            MyAliveCoroutine(7);
                            killedBy(7, string.Empty);
                        }
                        else
                        {
                            MyDeadCoroutine(7);
                            killedBy(7, snapshot.Child("erasedby").GetValue(true).ToString());
                        }
                        break;
                    case 1:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(7,snapshot.Child("erasedby").GetValue(true).ToString());
                        }

                        MyAliveCoroutine(7);
                        break;
                    case 2:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(7, snapshot.Child("erasedby").GetValue(true).ToString());
                        }
                        MyDeadCoroutine(7);

                        break;
                }
                setName(7, name);
                getInfo(7, snapshot.Child ("info").GetValue(true).ToString(), snapshot.Child ("name").GetValue(true).ToString (), snapshot.Child ("eliminated").GetValue (true).ToString ());
                killCount(7, snapshot.Child("killCount").GetValue(true).ToString());
                marblelights.waitForDB = false;


            }
		}, TaskScheduler.FromCurrentSynchronizationContext());
		fighter9Ref.GetValueAsync().ContinueWith(task => {
			if (task.IsFaulted) {
				Debug.LogError(task.Exception.Message);
			} else if (task.IsCompleted) {
                DataSnapshot snapshot = task.Result;
                string name = snapshot.Child("name").GetValue(true).ToString();

                switch (PlayerPrefs.GetInt(name, 0))
                {
                    case 0:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("0"))
                        {
                            MyAliveCoroutine(8);
                            killedBy(8, string.Empty);
                        }
                        else
                        {
                            MyDeadCoroutine(8);
                            killedBy(8, snapshot.Child("erasedby").GetValue(true).ToString());
                        }
                        break;
                    case 1:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(8, snapshot.Child("erasedby").GetValue(true).ToString());
                        }

                        MyAliveCoroutine(8);
                        break;
                    case 2:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(8, snapshot.Child("erasedby").GetValue(true).ToString());
                        }
                        MyDeadCoroutine(8);

                        break;
                }
                setName(8, name);
                getInfo(8, snapshot.Child ("info").GetValue(true).ToString(), snapshot.Child ("name").GetValue(true).ToString (), snapshot.Child ("eliminated").GetValue (true).ToString ());
                killCount(8, snapshot.Child("killCount").GetValue(true).ToString());
                marblelights.waitForDB = false;


            }
		}, TaskScheduler.FromCurrentSynchronizationContext());
		fighter10Ref.GetValueAsync().ContinueWith(task => {
			if (task.IsFaulted) {
				Debug.LogError(task.Exception.Message);
			} else if (task.IsCompleted) {

                DataSnapshot snapshot = task.Result;
                string name = snapshot.Child("name").GetValue(true).ToString();

                switch (PlayerPrefs.GetInt(name, 0))
                {
                    case 0:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("0"))
                        {
                            MyAliveCoroutine(9);
                            killedBy(9, string.Empty);
                        }
                        else
                        {
                            MyDeadCoroutine(9);
                            killedBy(9, snapshot.Child("erasedby").GetValue(true).ToString());
                        }
                        break;
                    case 1:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(9, snapshot.Child("erasedby").GetValue(true).ToString());
                        }

                        MyAliveCoroutine(9);
                        break;
                    case 2:
                        if (snapshot.Child("erased").GetValue(true).ToString().Equals("1"))
                        {
                            killedBy(9, snapshot.Child("erasedby").GetValue(true).ToString());
                        }
                        MyDeadCoroutine(9);

                        break;
                }
                setName(9, name);
                getInfo(9, snapshot.Child ("info").GetValue(true).ToString(), snapshot.Child ("name").GetValue(true).ToString (), snapshot.Child ("eliminated").GetValue (true).ToString ());
                killCount(9, snapshot.Child("killCount").GetValue(true).ToString());
                marblelights.waitForDB = false;


            }
		}, TaskScheduler.FromCurrentSynchronizationContext());
	}

	void HandleChildChanged(object sender, ChildChangedEventArgs args) {
		if (args.DatabaseError != null) {
			Debug.LogError(args.DatabaseError.Message);
			return;
		}
		InitializeFirebase ();
	}

	public void checkSnapshot(DataSnapshot task) {

	}
	public void getInfo(int i,string info,string name,string erased) {
       
		charactersinfo [i] = info;
        names[i] = name;
        killNames[i] = erased;
	}
    public void killCount(int i,string kill_count)
    {
        GameObject go = charactersList[i];
        foreach (Transform child in go.transform)
        {
            foreach (Transform child2 in child)
            {
                if (child2.gameObject.tag == "kill_count")
                {

                    child2.GetComponent<Text>().text = kill_count;
                }
            }
        }
    }
    public void killedBy(int i, string killedBy)
    {
        GameObject go = charactersList[i];
        foreach (Transform child in go.transform)
        {
            foreach (Transform child2 in child)
            {
                if (child2.gameObject.tag == "killed_by")
                {

                    child2.GetComponent<Text>().text = killedBy;
                }
            }
        }

    }


    public void setName(int position, string name) {

		GameObject character = charactersList [position];
		character.GetComponent <character_in_out> ().name = name;
	}

	public void MyAliveCoroutine(int i) {

		GameObject character = charactersList [i];
		character.GetComponent<Image> ().sprite = characterContainerSprite;
        character.tag = "alive";
        marblelights.waitForDB = false;
    }
    public void MyDeadCoroutine(int i) {

		GameObject character = charactersList [i];
		character.GetComponent<Image> ().sprite = deadCharacterContainerSprite;
        character.tag = "dead";
        marblelights.waitForDB = false;
    }
    public IEnumerator adCoroutine()
    {

            RequestInterstitial();
        yield return new WaitForSeconds(3);
        int shownUniverse = PlayerPrefs.GetInt("shownUniverse", 1);
        if (shownUniverse % 4 == 0)
        {
            shownUniverse++;
            PlayerPrefs.SetInt("shownUniverse", shownUniverse);
            PlayerPrefs.Save();

            showAd();
            print("show ad");
        }
        else
        {
            shownUniverse++;
            PlayerPrefs.SetInt("shownUniverse", shownUniverse);
            PlayerPrefs.Save();
        }


    }
	public void infobutton(int i){
        if (!globals.fx)
        {
            audioSource.PlayOneShot(click, 0.5f);
        }
		if (GameObject.Find ("characterinfo(Clone)") == null) {

			GameObject go = Instantiate (info);
			go.transform.SetParent (this.transform, false);

		foreach (Transform child in go.transform) {

				if (child.gameObject.tag == "infotext") {

					child.GetComponent<Text> ().text = "CHARACTER INFO : " + charactersinfo [i];
				}
                if (child.gameObject.tag == "name")
                {
                    child.GetComponent<Text>().text = "Name : " + names[i];
                }
                if (child.gameObject.tag == "profilepic")
                {
                    child.GetComponent<Image>().sprite = characterSprites[i];
                }
                if (child.gameObject.tag == "erased")
                {
                    child.GetComponent<Text>().text = " Eliminations : " +killNames[i];
                }
                if (child.gameObject.tag == "infoclose") {
                        Button a = child.GetComponent<Button>();

						AddDestroyListener (a,go);

					}

				}
		} else {
            GameObject go = GameObject.Find("characterinfo(Clone)");

            foreach (Transform child in go.transform)
            {
                if (child.gameObject.tag == "infotext")
                {
                    child.GetComponent<Text>().text = "CHARACTER INFO : " + charactersinfo[i];
                }
                if (child.gameObject.tag == "name")
                {
                    child.GetComponent<Text>().text = "Name : " + names[i];
                }
                if (child.gameObject.tag == "profilepic")
                {
                    child.GetComponent<Image>().sprite = characterSprites[i];
                }
                if (child.gameObject.tag == "erased")
                {
                    child.GetComponent<Text>().text = " Eliminations : " + killNames[i];
                }
                if (child.gameObject.tag == "infoclose")
                {
                }

            }
        }
    }


	private void AddDestroyListener(Button a,GameObject go)
	{
		a.onClick.AddListener(() => { destroyDialog(go); });

	}
    private void AddFirstListener(Button a, GameObject go)
    {
        a.onClick.AddListener(() => { firstDestroyDialog(go); });

    }
    private void AddSecondListener(Button a, GameObject go)
    {
        a.onClick.AddListener(() => { secondDestroyDialog(go); });

    }
    private void AddThirdListener(Button a, GameObject go)
    {
        a.onClick.AddListener(() => { thirdDestroyDialog(go); });

    }
    public void destroyDialog(GameObject go)

    {
		Destroy (go);

    }
    public void firstDestroyDialog(GameObject go)
    {
        Destroy(go);

        GameObject a = Instantiate(firstTimeSecondDialog);
        a.transform.SetParent(this.transform.parent, false);

        foreach (Transform child in a.transform)
        {
            if (child.gameObject.tag == "infoclose")
            {
                Button b = child.GetComponent<Button>();
                AddSecondListener(b, a);

            }
           

        }
    }
    public void secondDestroyDialog(GameObject go)
    {
        Destroy(go);

        GameObject a = Instantiate(firstTimeThirdDialog);
        a.transform.SetParent(this.transform.parent, false);

        foreach (Transform child in a.transform)
        {
            if (child.gameObject.tag == "infoclose")
            {
                Button b = child.GetComponent<Button>();
                AddThirdListener(b, a);

            }

        }
    }
    public void thirdDestroyDialog(GameObject go)
    {
        Destroy(go);

        PlayerPrefs.SetInt("firstTime", 2);
        PlayerPrefs.Save();

    }
    private void RequestInterstitial()
    {
        #if UNITY_ANDROID
        string adUnitId = "YOUR_ANDROID_INTERSTITIAL_AD_UNIT_ID";
#elif UNITY_IOS
        string adUnitId = "INSERT_IOS_INTERSTITIAL_AD_UNIT_ID_HERE";
#else
        string adUnitId = "unexpected_platform";
#endif

        // Initialize an InterstitialAd.
        this.interstitial = new InterstitialAd(adUnitId);

        // Load the interstitial with the request.
        this.interstitial.LoadAd(this.CreateAdRequest());
    }

    // Returns an ad request.
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
            .Build();
    }
	void ShowInterstitial()
	{
		if (this.interstitial.IsLoaded())
		{
			this.interstitial.Show();
		}
	}
    public void showAd()
    {

        ShowInterstitial();
    }

    void Update(){


    }




}
