/*
 * Shows twelve child UI images as alive or erased, based on flags stored under the "universes"
 * path of a Firebase Realtime Database. Start gathers the child objects into the universes list.
 * InitializeFirebase then reads each "universeN" node once and sets the matching Image sprite on
 * the main thread. The first call also subscribes HandleChildChanged, which calls
 * InitializeFirebase again whenever any child of "universes" changes, so all images are refreshed
 * from new reads. The listening flag keeps these repeated calls from attaching the handlers again.
 */
using System.Collections.Generic;
using UnityEngine;
using Firebase;
using Firebase.Unity.Editor;
using Firebase.Database;
using UnityEngine.UI;
using System.Threading.Tasks;

/// <summary>
/// Placed on a parent object whose children each carry an Image component; each child's position
/// among its siblings decides which database node controls it.
/// </summary>
public class universeDestroyed : MonoBehaviour {
	/// <summary>
	/// Start fills this in hierarchy order. The fixed indices 0 to 11 in InitializeFirebase assume
	/// it starts empty and ends up with at least twelve entries, each with an Image.
	/// </summary>
	public List<GameObject> universes;
	/// <summary>
	/// Alive and erased sprite pairs. The number in a sprite name is the child index plus one, not
	/// the database key: universe4Alive goes on universes[3], which the node "universe1" controls.
	/// </summary>
	public Sprite universe1Alive;
	public Sprite universe1Erased;
	public Sprite universe2Alive;
	public Sprite universe2Erased;
	public Sprite universe3Alive;
	public Sprite universe3Erased;
	public Sprite universe4Alive;
	public Sprite universe4Erased;
	public Sprite universe5Alive;
	public Sprite universe5Erased;
	public Sprite universe6Alive;
	public Sprite universe6Erased;
	public Sprite universe7Alive;
	public Sprite universe7Erased;
	public Sprite universe8Alive;
	public Sprite universe8Erased;
	public Sprite universe9Alive;
	public Sprite universe9Erased;
	public Sprite universe10Alive;
	public Sprite universe10Erased;
	public Sprite universe11Alive;
	public Sprite universe11Erased;
	public Sprite universe12Alive;
	public Sprite universe12Erased;

	/// <summary>
	/// Set true at the end of the first InitializeFirebase call, so the calls made from
	/// HandleChildChanged do not attach the ValueChanged and ChildChanged handlers again and
	/// multiply the refreshes.
	/// </summary>
	private bool listening;

	// Use this for initialization
	void Awake () {
		
	}

	void Start () {
		// Children must be added before InitializeFirebase runs, because its read callbacks index
		// into this list.
		foreach (Transform child in transform){
			universes.Add(child.gameObject);
		}
		InitializeFirebase();
		
	}

	/// <summary>
	/// Reads all twelve nodes and updates their sprites. Start calls it once, and
	/// HandleChildChanged calls it again after each change.
	/// </summary>
	void InitializeFirebase () {
		FirebaseApp app = FirebaseApp.DefaultInstance;

		// Sets the database URL used when running inside the Unity editor.
		FirebaseEditorExtensions.SetEditorDatabaseUrl(app, "https://app-database.example/");
		// root is the "universes" node. Every read below targets a child of it, and the
		// ChildChanged subscription at the end of this method is attached to it.
		DatabaseReference root = FirebaseDatabase.GetInstance(app).GetReference ("universes");
		// Checked on every call, but it only passes during the first call, before the flag is set
		// at the end of the method.
		if (!listening) {
			FirebaseDatabase.DefaultInstance
			.GetReference("universes")
			.ValueChanged += (object sender2, ValueChangedEventArgs e2) => {
				// The error is logged, but the snapshot checks below still run.
				if(e2.DatabaseError != null){
					Debug.LogError(e2.DatabaseError.Message);
				}
				if(e2.Snapshot != null && e2.Snapshot.ChildrenCount > 0){
					foreach (DataSnapshot universe in e2.Snapshot.Children){
					}
				}
			};
		}

		DatabaseReference universe1 = root.Child("universe1");
		// Each read is independent. Completions can arrive in any order, and each one only changes
		// its own image.
		universe1.GetValueAsync().ContinueWith(task => {
			if(task.IsFaulted){
				Debug.LogError(task.Exception.Message);
			}else if(task.IsCompleted){
				DataSnapshot snapshot = task.Result;
				// The value from GetValue(true) is compared as a string. Only "0" counts as alive;
				// any other value, such as "1", shows the erased sprite. Here "universe1" controls
				// universes[3] with the universe4 sprites.
				if (snapshot.Child("universe1erased").GetValue(true).ToString().Equals("0")){
					GameObject universe = universes[3];
					universe.GetComponent<Image>().sprite = universe4Alive;
				} else {
					GameObject universe = universes[3];
					universe.GetComponent<Image>().sprite = universe4Erased;
				}
			}
		}, TaskScheduler.FromCurrentSynchronizationContext());

		DatabaseReference universe2 = root.Child("universe2");
		universe2.GetValueAsync().ContinueWith(task => {
			if(task.IsFaulted){
				Debug.LogError(task.Exception.Message);
			}else if(task.IsCompleted){
				DataSnapshot snapshot = task.Result;
				// Node "universe2" controls universes[10] with the universe11 sprites.
				if (snapshot.Child("universe2erased").GetValue(true).ToString().Equals("0")){
					GameObject universe = universes[10];
					universe.GetComponent<Image>().sprite = universe11Alive;
				} else {
					GameObject universe = universes[10];
					universe.GetComponent<Image>().sprite = universe11Erased;
				}
			}
		}, TaskScheduler.FromCurrentSynchronizationContext());

		DatabaseReference universe3 = root.Child("universe3");
		universe3.GetValueAsync().ContinueWith(task => {
			if(task.IsFaulted){
				Debug.LogError(task.Exception.Message);
			}else if(task.IsCompleted){
				DataSnapshot snapshot = task.Result;
				// Example: if universe3/universe3erased holds 0, universes[7] gets universe8Alive;
				// if it holds anything else, it gets universe8Erased.
				if (snapshot.Child("universe3erased").GetValue(true).ToString().Equals("0")){
					GameObject universe = universes[7];
					universe.GetComponent<Image>().sprite = universe8Alive;
				} else {
					GameObject universe = universes[7];
					universe.GetComponent<Image>().sprite = universe8Erased;
				}
			}
		}, TaskScheduler.FromCurrentSynchronizationContext());

		DatabaseReference universe4 = root.Child("universe4");
		universe4.GetValueAsync().ContinueWith(task => {
			if(task.IsFaulted){
				Debug.LogError(task.Exception.Message);
			}else if(task.IsCompleted){
				DataSnapshot snapshot = task.Result;
				
				// Node "universe4" controls universes[2] with the universe3 sprites.
				if (snapshot.Child("universe4erased").GetValue(true).ToString().Equals("0")){
					GameObject universe = universes[2];
					universe.GetComponent<Image>().sprite = universe3Alive;
				} else {
					GameObject universe = universes[2];
					universe.GetComponent<Image>().sprite = universe3Erased;
				}
			}
		}, TaskScheduler.FromCurrentSynchronizationContext());

		DatabaseReference universe5 = root.Child("universe5");
		universe5.GetValueAsync().ContinueWith(task => {
			if(task.IsFaulted){
				Debug.LogError(task.Exception.Message);
			}else if(task.IsCompleted){
				DataSnapshot snapshot = task.Result;
				
				// Node "universe5" controls universes[11], the last required child, with the
				// universe12 sprites.
				if (snapshot.Child("universe5erased").GetValue(true).ToString().Equals("0")){
					GameObject universe = universes[11];
					universe.GetComponent<Image>().sprite = universe12Alive;
				} else {
					GameObject universe = universes[11];
					universe.GetComponent<Image>().sprite = universe12Erased;
				}
			}
		}, TaskScheduler.FromCurrentSynchronizationContext());

		DatabaseReference universe6 = root.Child("universe6");
		universe6.GetValueAsync().ContinueWith(task => {
			if(task.IsFaulted){
				Debug.LogError(task.Exception.Message);
			}else if(task.IsCompleted){
				DataSnapshot snapshot = task.Result;
				
				// Node "universe6" controls universes[6] with the universe7 sprites.
				if (snapshot.Child("universe6erased").GetValue(true).ToString().Equals("0")){
					GameObject universe = universes[6];
					universe.GetComponent<Image>().sprite = universe7Alive;
				} else {
					GameObject universe = universes[6];
					universe.GetComponent<Image>().sprite = universe7Erased;
				}
			}
		}, TaskScheduler.FromCurrentSynchronizationContext());

		DatabaseReference universe7 = root.Child("universe7");
		universe7.GetValueAsync().ContinueWith(task => {
			if(task.IsFaulted){
				Debug.LogError(task.Exception.Message);
			}else if(task.IsCompleted){
				DataSnapshot snapshot = task.Result;
				
				// Node "universe7" controls universes[0], the first child, with the universe1
				// sprites.
				if (snapshot.Child("universe7erased").GetValue(true).ToString().Equals("0")){
					GameObject universe = universes[0];
					universe.GetComponent<Image>().sprite = universe1Alive;
				} else {
					GameObject universe = universes[0];
					universe.GetComponent<Image>().sprite = universe1Erased;
				}
			}
		}, TaskScheduler.FromCurrentSynchronizationContext());

		DatabaseReference universe8 = root.Child("universe8");
		universe8.GetValueAsync().ContinueWith(task => {
			if(task.IsFaulted){
				Debug.LogError(task.Exception.Message);
			}else if(task.IsCompleted){
				DataSnapshot snapshot = task.Result;
				
				// Node "universe8" controls universes[5] with the universe6 sprites.
				if (snapshot.Child("universe8erased").GetValue(true).ToString().Equals("0")){
					GameObject universe = universes[5];
					universe.GetComponent<Image>().sprite = universe6Alive;
				} else {
					GameObject universe = universes[5];
					universe.GetComponent<Image>().sprite = universe6Erased;
				}
			}
		}, TaskScheduler.FromCurrentSynchronizationContext());

		DatabaseReference universe9 = root.Child("universe9");
		universe9.GetValueAsync().ContinueWith(task => {
			if(task.IsFaulted){
				Debug.LogError(task.Exception.Message);
			}else if(task.IsCompleted){
				DataSnapshot snapshot = task.Result;
				
				// Node "universe9" controls universes[8] with the matching universe9 sprites.
				if (snapshot.Child("universe9erased").GetValue(true).ToString().Equals("0")){
					GameObject universe = universes[8];
					universe.GetComponent<Image>().sprite = universe9Alive;
				} else {
					GameObject universe = universes[8];
					universe.GetComponent<Image>().sprite = universe9Erased;
				}
			}
		}, TaskScheduler.FromCurrentSynchronizationContext());

		DatabaseReference universe10 = root.Child("universe10");
		universe10.GetValueAsync().ContinueWith(task => {
			if(task.IsFaulted){
				Debug.LogError(task.Exception.Message);
			}else if(task.IsCompleted){
				DataSnapshot snapshot = task.Result;
				
				// Node "universe10" controls universes[1] with the universe2 sprites.
				if (snapshot.Child("universe10erased").GetValue(true).ToString().Equals("0")){
					GameObject universe = universes[1];
					universe.GetComponent<Image>().sprite = universe2Alive;
				} else {
					GameObject universe = universes[1];
					universe.GetComponent<Image>().sprite = universe2Erased;
				}
			}
		}, TaskScheduler.FromCurrentSynchronizationContext());

		DatabaseReference universe11 = root.Child("universe11");
		universe11.GetValueAsync().ContinueWith(task => {
			if(task.IsFaulted){
				Debug.LogError(task.Exception.Message);
			}else if(task.IsCompleted){
				DataSnapshot snapshot = task.Result;
				
				// Node "universe11" controls universes[4] with the universe5 sprites.
				if (snapshot.Child("universe11erased").GetValue(true).ToString().Equals("0")){
					GameObject universe = universes[4];
					universe.GetComponent<Image>().sprite = universe5Alive;
				} else {
					GameObject universe = universes[4];
					universe.GetComponent<Image>().sprite = universe5Erased;
				}
			}
		}, TaskScheduler.FromCurrentSynchronizationContext());

		DatabaseReference universe12 = root.Child("universe12");
		universe12.GetValueAsync().ContinueWith(task => {
			if(task.IsFaulted){
				Debug.LogError(task.Exception.Message);
			}else if(task.IsCompleted){
				DataSnapshot snapshot = task.Result;
				
				// Node "universe12" controls universes[9] with the universe10 sprites.
				if (snapshot.Child("universe12erased").GetValue(true).ToString().Equals("0")){
					GameObject universe = universes[9];
					universe.GetComponent<Image>().sprite = universe10Alive;
				} else {
					GameObject universe = universes[9];
					universe.GetComponent<Image>().sprite = universe10Erased;
				}
			}
		}, TaskScheduler.FromCurrentSynchronizationContext());
		

        // Subscribes only once. The ChildChanged handler calls this method itself, so without the
        // flag each change would add one more handler.
        if (!listening) {
            root.ChildChanged += HandleChildChanged;
            listening = true;
        }
    }

    /// <summary>
    /// Fires for any changed child of "universes" and re-reads all twelve nodes, not only the one
    /// that changed.
    /// </summary>
    void HandleChildChanged(object sender, ChildChangedEventArgs args) {
      if (args.DatabaseError != null) {
        Debug.LogError(args.DatabaseError.Message);
        // On error nothing is re-read, so the images keep their last sprites.
        return;
      }
	  // By now listening is already true, so this call only repeats the twelve reads and sprite
	  // updates.
	  InitializeFirebase();
    }

	public void checkSnapshot (DataSnapshot task) {
	}

	// Update is called once per frame
	void Update () {
		
	}
}
