/*
 * Shows which of eight universes are erased by reading each universe's node from the Firebase
 * Realtime Database, and flashes a universe's badge when its stored state changes. Start fills two
 * parallel sprite lists, takes snapshots of the erased flags kept in PlayerPrefs and gathers the
 * badge objects, then InitializeFirebase reads all eight nodes. A read that finds ten or more
 * erased fighters writes that universe's flag as 0 and calls playDestructionAnimation, which
 * compares every flag with its snapshot. A changed flag starts the uniErased flash, a sound and a
 * spawned prefab; with no change, each erased universe simply gets its destroyed sprite. A child
 * change in the database repeats all the reads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Firebase;
using Firebase.Database;
using Firebase.Unity.Editor;
using System.Threading.Tasks;

public class DestroyUniverse : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip destroy;

    public Sprite u2Badge;
    public Sprite u3Badge;
    public Sprite u4Badge;
    public Sprite u6Badge;
    public Sprite u7Badge;
    public Sprite u9Badge;
    public Sprite u10Badge;
    public Sprite u11Badge;

    public Sprite u2BadgeDestroyed;
    public Sprite u3BadgeDestroyed;
    public Sprite u4BadgeDestroyed;
    public Sprite u6BadgeDestroyed;
    public Sprite u7BadgeDestroyed;
    public Sprite u9BadgeDestroyed;
    public Sprite u10BadgeDestroyed;
    public Sprite u11BadgeDestroyed;

    /// <summary>
    /// Parallel lists indexed 0 to 7 in the order u2, u3, u4, u6, u7, u9, u10, u11, as Start
    /// appends them. They must start empty in the Inspector; otherwise the appended entries land
    /// after the existing ones and the indices used by playDestructionAnimation and uniErased pick
    /// the wrong sprites.
    /// </summary>
    public List<Sprite> universeBadgeSprites;
    public List<Sprite> universeDestroyedBadgeSprites;

    public GameObject universes;
    /// <summary>
    /// Filled in Start with the direct children of universes in sibling order.
    /// playDestructionAnimation reaches badges by fixed positions up to 10, so universes needs at
    /// least eleven children in the expected order, and this list must start empty.
    /// </summary>
    public List<GameObject> universeBadges;
    public List<bool> isDestroyed;

    private GameObject spawnPoint;
    public GameObject zenOh;

    private bool listening;

    /// <summary>
    /// Set false when a universe's read result starts being counted and true once the count and any
    /// flag write are finished; a failed read leaves it unchanged.
    /// </summary>
    public bool u2done;
    public bool u3done;
    public bool u4done;
    public bool u6done;
    public bool u7done;
    public bool u9done;
    public bool u10done;
    public bool u11done;

    /// <summary>
    /// Latest stored flags, read again on every playDestructionAnimation call.
    /// </summary>
    public int u2;
    public int u3;
    public int u4;
    public int u6;
    public int u7;
    public int u9;
    public int u10;
    public int u11;

    /// <summary>
    /// Flag value for which a universe's last flash was started, or the value read in Start;
    /// playDestructionAnimation flashes a universe only when its stored flag differs from this.
    /// </summary>
    public int u2b4;
    public int u3b4;
    public int u4b4;
    public int u6b4;
    public int u7b4;
    public int u9b4;
    public int u10b4;
    public int u11b4;


    // Start is called before the first frame update
    void Start()
    {
        // The order of these calls fixes each universe's sprite index: u2 is 0, u7 is 4 and u11 is
        // 7, matching the second argument passed to uniErased.
        universeBadgeSprites.Add(u2Badge);
        universeBadgeSprites.Add(u3Badge);
        universeBadgeSprites.Add(u4Badge);
        universeBadgeSprites.Add(u6Badge);
        universeBadgeSprites.Add(u7Badge);
        universeBadgeSprites.Add(u9Badge);
        universeBadgeSprites.Add(u10Badge);
        universeBadgeSprites.Add(u11Badge);

        universeDestroyedBadgeSprites.Add(u2BadgeDestroyed);
        universeDestroyedBadgeSprites.Add(u3BadgeDestroyed);
        universeDestroyedBadgeSprites.Add(u4BadgeDestroyed);
        universeDestroyedBadgeSprites.Add(u6BadgeDestroyed);
        universeDestroyedBadgeSprites.Add(u7BadgeDestroyed);
        universeDestroyedBadgeSprites.Add(u9BadgeDestroyed);
        universeDestroyedBadgeSprites.Add(u10BadgeDestroyed);
        universeDestroyedBadgeSprites.Add(u11BadgeDestroyed);
         

        // The stored flag is 1 while a universe stands and 0 once erased; a missing key reads as
        // standing. A snapshot takes the stored value once its universe's flash starts, so each
        // change flashes once.
        u2b4 = PlayerPrefs.GetInt("u2Erased", 1);

        
        u3b4 = PlayerPrefs.GetInt("u3Erased", 1);

        
        u4b4 = PlayerPrefs.GetInt("u4Erased", 1);

       
        u6b4 = PlayerPrefs.GetInt("u6Erased", 1);

        
        u7b4 = PlayerPrefs.GetInt("u7Erased", 1);

        
        u9b4 = PlayerPrefs.GetInt("u9Erased", 1);

        
        u10b4 = PlayerPrefs.GetInt("u10Erased", 1);

        
        u11b4 = PlayerPrefs.GetInt("u11Erased", 1);

        // Only direct children are taken, in sibling order; the u7 badge must be the first child,
        // the u10 badge the second and the u4 badge the third, as playDestructionAnimation indexes
        // them.
        foreach (Transform child in universes.transform)
        {
            universeBadges.Add(child.gameObject);
        }

        // The reads start only after the snapshots and the badge list are ready, because any
        // completed read may call playDestructionAnimation, which needs both.
        InitializeFirebase();
    }
    /// <summary>
    /// Called from Start and again from HandleChildChanged; each call issues eight fresh one-time
    /// reads of the universe nodes.
    /// </summary>
    void InitializeFirebase()
    {
        FirebaseApp app = FirebaseApp.DefaultInstance;
        FirebaseEditorExtensions.SetEditorDatabaseUrl(app, "https://game-database.example/");

        DatabaseReference reference = FirebaseDatabase.GetInstance(app).GetReference("universes");

        // Each child read below has its own continuation; all eight use the same counting rule and
        // differ only in the node, the done flag and the PlayerPrefs key.
        DatabaseReference u7ref = reference.Child("universe7");
        DatabaseReference u6ref = reference.Child("universe6");
        DatabaseReference u2ref = reference.Child("universe2");
        DatabaseReference u3ref = reference.Child("universe3");
        DatabaseReference u4ref = reference.Child("universe4");
        DatabaseReference u9ref = reference.Child("universe9");
        DatabaseReference u10ref = reference.Child("universe10");
        DatabaseReference u11ref = reference.Child("universe11");

        // Error and snapshot branches are empty, so this handler has no effect on state. It is
        // added on the first run only, as this method runs again on every change.
        if (!listening) reference.ValueChanged += (object sender2, ValueChangedEventArgs e2) =>
        {
            if (e2.DatabaseError != null)
            {

            }

            if (e2.Snapshot != null && e2.Snapshot.ChildrenCount > 0)
            {
                foreach (var childSnapshot in e2.Snapshot.Children)
                {
                }

            }
        };
        listening = true;

        // Each continuation runs on Unity's main thread, where the PlayerPrefs and sprite calls below
        // are allowed.
        u7ref.GetValueAsync().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {

                u7done = false;

                DataSnapshot snapshot = task.Result;
                // Starts at 10 and drops by one for each child whose "erased" value reads as the
                // text "1". For example, 10 such children give 0 and 9 give 1, so only ten or more
                // erased children mark the universe as erased; children with any other value don't
                // count.
                int fightersLeft = 10;

                foreach (var childSnapshot in snapshot.Children)
                {

                    if (childSnapshot.Child("erased").GetValue(true).ToString() == "1")
                    {
                        fightersLeft = fightersLeft - 1;                     

                    }


                }

                // Only the erased direction is written here; a read with fewer than ten erased
                // children leaves the stored flag and the badge as they are.
                if (fightersLeft < 1)
                {
                    PlayerPrefs.SetInt("u7Erased", 0);
                    // Called after the write so that the comparison in playDestructionAnimation
                    // sees the new 0. It runs on every read that finds the universe erased, not
                    // just the first, and the snapshot check decides whether it flashes.
                    playDestructionAnimation();                    
                }

                fightersLeft = 0;

                u7done = true;



            }
            return;
        }, TaskScheduler.FromCurrentSynchronizationContext());

        // Same steps as the universe 7 read, applied to universe 6 and its u6Erased flag.
        u6ref.GetValueAsync().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                u6done = false;

                DataSnapshot snapshot = task.Result;
                int fightersLeft = 10;

                foreach (var childSnapshot in snapshot.Children)
                {

                    if (childSnapshot.Child("erased").GetValue(true).ToString() == "1")
                    {
                        fightersLeft = fightersLeft - 1;


                    }


                }

                if (fightersLeft < 1)
                {
                    PlayerPrefs.SetInt("u6Erased", 0);
                    playDestructionAnimation();

                }

                fightersLeft = 0;
                u6done = true;



            }
            return;
        }, TaskScheduler.FromCurrentSynchronizationContext());

        // Same steps as the universe 7 read, applied to universe 2 and its u2Erased flag.
        u2ref.GetValueAsync().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                u2done = false;

                DataSnapshot snapshot = task.Result;
                int fightersLeft = 10;

                foreach (var childSnapshot in snapshot.Children)
                {

                    if (childSnapshot.Child("erased").GetValue(true).ToString() == "1")
                    {
                        fightersLeft = fightersLeft - 1;


                    }


                }

                if (fightersLeft < 1)
                {
                    PlayerPrefs.SetInt("u2Erased", 0);
                    playDestructionAnimation();

                }

                fightersLeft = 0;

                u2done = true;

            }
            return;
        }, TaskScheduler.FromCurrentSynchronizationContext());

        u3ref.GetValueAsync().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                u3done = false;

                DataSnapshot snapshot = task.Result;
                int fightersLeft = 10;

                foreach (var childSnapshot in snapshot.Children)
                {

                    if (childSnapshot.Child("erased").GetValue(true).ToString() == "1")
                    {
                        fightersLeft = fightersLeft - 1;


                    }


                }

                if (fightersLeft < 1)
                {
                    PlayerPrefs.SetInt("u3Erased", 0);
                    playDestructionAnimation();

                }

                fightersLeft = 0;
                u3done = true;
               

            }
            return;
        }, TaskScheduler.FromCurrentSynchronizationContext());


        u4ref.GetValueAsync().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                u4done = false;

                DataSnapshot snapshot = task.Result;
                int fightersLeft = 10;

                foreach (var childSnapshot in snapshot.Children)
                {

                    if (childSnapshot.Child("erased").GetValue(true).ToString() == "1")
                    {
                        fightersLeft = fightersLeft - 1;


                    }


                }

                if (fightersLeft < 1)
                {
                    PlayerPrefs.SetInt("u4Erased", 0);
                    playDestructionAnimation();

                }

                fightersLeft = 0;
                u4done = true;


            }
            return;
        }, TaskScheduler.FromCurrentSynchronizationContext());

        u9ref.GetValueAsync().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                u9done = false;

                DataSnapshot snapshot = task.Result;
                int fightersLeft = 10;

                foreach (var childSnapshot in snapshot.Children)
                {

                    if (childSnapshot.Child("erased").GetValue(true).ToString() == "1")
                    {
                        fightersLeft = fightersLeft - 1;


                    }


                }

                if (fightersLeft < 1)
                {
                    PlayerPrefs.SetInt("u9Erased", 0);
                    playDestructionAnimation();

                }

                fightersLeft = 0;
                u9done = true;

            }
            return;
        }, TaskScheduler.FromCurrentSynchronizationContext());

        u11ref.GetValueAsync().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                u11done = false;

                DataSnapshot snapshot = task.Result;
                int fightersLeft = 10;

                foreach (var childSnapshot in snapshot.Children)
                {

                    if (childSnapshot.Child("erased").GetValue(true).ToString() == "1")
                    {
                        fightersLeft = fightersLeft - 1;


                    }


                }

                if (fightersLeft < 1)
                {
                    PlayerPrefs.SetInt("u11Erased", 0);
                    playDestructionAnimation();

                }

                fightersLeft = 0;
                u11done = true;

            }
            return;
        }, TaskScheduler.FromCurrentSynchronizationContext());

        u10ref.GetValueAsync().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                u10done = false;

                DataSnapshot snapshot = task.Result;
                int fightersLeft = 10;

                foreach (var childSnapshot in snapshot.Children)
                {

                    if (childSnapshot.Child("erased").GetValue(true).ToString() == "1")
                    {
                        fightersLeft = fightersLeft - 1;


                    }


                }

                if (fightersLeft < 1)
                {
                    PlayerPrefs.SetInt("u10Erased", 0);
                    playDestructionAnimation();

                }

                fightersLeft = 0;
                u10done = true;

            }
            return;
        }, TaskScheduler.FromCurrentSynchronizationContext());



        // Any change below "universes" reruns the whole setup; the ValueChanged and ChildChanged
        // handlers stay single.
        reference.ChildChanged -= HandleChildChanged;
        reference.ChildChanged += HandleChildChanged;
  
    }

    /// <summary>
    /// Fires for a change to any direct child of "universes"; on a read error the message is logged
    /// and nothing is reapplied.
    /// </summary>
    void HandleChildChanged(object sender, ChildChangedEventArgs args)
    {
        if (args.DatabaseError != null)
        {
            Debug.LogError(args.DatabaseError.Message);
            return;
        }
        // A fresh re-read reapplies every universe; one that has already flashed matches its
        // snapshot and just gets its destroyed sprite.
        InitializeFirebase();
    }

    /// <summary>
    /// Reads all eight flags and handles every universe in one pass, whichever read made the call.
    /// Worked case: on a first launch there are no keys, so every snapshot is 1; a read finds ten
    /// erased fighters in universe 7 and writes 0; here u7 is 0 but u7b4 is 1, so u7b4 becomes 0
    /// and badge 0 flashes with sprite index 4. A later call finds them equal, so the else branch
    /// gives that badge its destroyed sprite.
    /// </summary>
    public void playDestructionAnimation()
    {

        bool isChanged = false;

        u2 = PlayerPrefs.GetInt("u2Erased", 1);
        u3 = PlayerPrefs.GetInt("u3Erased", 1);
        u4 = PlayerPrefs.GetInt("u4Erased", 1);
        u6 = PlayerPrefs.GetInt("u6Erased", 1);
        u7 = PlayerPrefs.GetInt("u7Erased", 1);
        u9 = PlayerPrefs.GetInt("u9Erased", 1);
        u10 = PlayerPrefs.GetInt("u10Erased", 1);
        u11 = PlayerPrefs.GetInt("u11Erased", 1);

        // Any difference, in either direction, starts a flash; the snapshot is updated first, so a
        // second call before the flash ends doesn't start another one for the same universe.
        if (u2b4 != u2)
        {
            u2b4 = u2;
            isChanged = true;
            // Badge position and sprite index per universe: u2 uses badge 10 and sprite 0, u3
            // badge 7 and 1, u4 badge 2 and 2, u6 badge 6 and 3, u7 badge 0 and 4, u9 badge 8 and
            // 5, u10 badge 1 and 6, u11 badge 4 and 7.
            StartCoroutine(uniErased(universeBadges[10], 0));
        }

        if (u3b4 != u3)
        {
            u3b4 = u3;
            StartCoroutine(uniErased(universeBadges[7], 1));
            isChanged = true;
        }

        if (u4b4 != u4)
        {
            u4b4 = u4;
            StartCoroutine(uniErased(universeBadges[2], 2));
            isChanged = true;
        }

        if (u6b4 != u6)
        {
            u6b4 = u6;
            StartCoroutine(uniErased(universeBadges[6], 3));
            isChanged = true;
        }

        if (u7b4 != u7)
        {
            u7b4 = u7;
            StartCoroutine(uniErased(universeBadges[0], 4));
            isChanged = true;
        }

        if (u9b4 != u9)
        {
            u9b4 = u9;
            StartCoroutine(uniErased(universeBadges[8], 5));
            isChanged = true;
        }

        if (u10b4 != u10)
        {
            u10b4 = u10;
            StartCoroutine(uniErased(universeBadges[1], 6));
            isChanged = true;
        }

        if (u11b4 != u11)
        {
            u11b4 = u11;
            StartCoroutine(uniErased(universeBadges[4], 7));
            isChanged = true;
        }

        // One sound and one spawned prefab per call, however many universes changed at once.
        if (isChanged)
        {

            if (!globals.fx)
            {
                audioSource.PlayOneShot(destroy, 0.5f);
            }
            // Spawned at this object's own position and rotation whether or not the sound played;
            // nothing here keeps a reference to the copy or destroys it.
            Instantiate(zenOh, transform.position, transform.rotation);
        } else
        {
            // This branch runs only when nothing changed, and then every universe whose flag is 0
            // gets its destroyed sprite. After a call that flashed, the other erased universes
            // keep their current sprites until a later call with no change.
            if (u2 == 0)
            {
                universeBadges[10].GetComponent<Image>().sprite = universeDestroyedBadgeSprites[0];
            }

            if (u3 == 0)
            {
                universeBadges[7].GetComponent<Image>().sprite = universeDestroyedBadgeSprites[1];
            }

            if (u4 == 0)
            {
                universeBadges[2].GetComponent<Image>().sprite = universeDestroyedBadgeSprites[2];
            }

            if (u6 == 0)
            {
                universeBadges[6].GetComponent<Image>().sprite = universeDestroyedBadgeSprites[3];
            }

            if (u7 == 0)
            {
                universeBadges[0].GetComponent<Image>().sprite = universeDestroyedBadgeSprites[4];
            }

            if (u9 == 0)
            {
                universeBadges[8].GetComponent<Image>().sprite = universeDestroyedBadgeSprites[5];
            }

            if (u10 == 0)
            {
                universeBadges[1].GetComponent<Image>().sprite = universeDestroyedBadgeSprites[6];
            }

            if (u11 == 0)
            {
                universeBadges[4].GetComponent<Image>().sprite = universeDestroyedBadgeSprites[7];
            }
        } 

        isChanged = false;
    }





    /// <summary>
    /// Flashes one badge between its normal and destroyed sprites: after 0.5 seconds it sets six
    /// normal-then-destroyed pairs with 0.4 seconds before each later switch, ending on the
    /// destroyed sprite, so it takes 0.5 + 11 × 0.4 = 4.9 seconds. i must be 0 to 7 and selects the
    /// same entry in both sprite lists.
    /// </summary>
    public IEnumerator uniErased(GameObject universeBadge, int i)
    {

        yield return new WaitForSeconds(.5f);

        universeBadge.GetComponent<Image>().sprite = universeBadgeSprites[i];

        yield return new WaitForSeconds(.4f);

        universeBadge.GetComponent<Image>().sprite = universeDestroyedBadgeSprites[i];

        yield return new WaitForSeconds(.4f);

        universeBadge.GetComponent<Image>().sprite = universeBadgeSprites[i];

        yield return new WaitForSeconds(.4f);

        universeBadge.GetComponent<Image>().sprite = universeDestroyedBadgeSprites[i];

        yield return new WaitForSeconds(.4f);

        universeBadge.GetComponent<Image>().sprite = universeBadgeSprites[i];

        yield return new WaitForSeconds(.4f);

        universeBadge.GetComponent<Image>().sprite = universeDestroyedBadgeSprites[i];

        yield return new WaitForSeconds(.4f);

        universeBadge.GetComponent<Image>().sprite = universeBadgeSprites[i];

        yield return new WaitForSeconds(.4f);

        universeBadge.GetComponent<Image>().sprite = universeDestroyedBadgeSprites[i];

        yield return new WaitForSeconds(.4f);

        universeBadge.GetComponent<Image>().sprite = universeBadgeSprites[i];

        yield return new WaitForSeconds(.4f);

        universeBadge.GetComponent<Image>().sprite = universeDestroyedBadgeSprites[i];

        yield return new WaitForSeconds(.4f);

        universeBadge.GetComponent<Image>().sprite = universeBadgeSprites[i];

        yield return new WaitForSeconds(.4f);

        universeBadge.GetComponent<Image>().sprite = universeDestroyedBadgeSprites[i];

    }
}
