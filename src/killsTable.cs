/*
 * Loads fighter records for eight teams from a Firebase Realtime Database under "universes",
 * merges them, and fills a five-slot ranking panel and a winner image once all eight teams have
 * been read. Start copies each team's Inspector sprites into lists, creates the shared merged and
 * survivor lists, then calls InitializeFirebase, which starts eight independent reads and
 * subscribes to child changes. Each read turns its children into fighterObject values, sets its
 * team's done flag and hands them to killCount. killCount adds them to finalKillList and
 * aliveFighters, draws only when all eight flags are true, and then resets that shared state. A
 * change anywhere under the root runs HandleChildChanged, which clears the same state and reruns
 * InitializeFirebase for a full reload.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using Firebase;
using Firebase.Database;
using Firebase.Unity.Editor;
using System.Threading.Tasks;

public class killsTable : MonoBehaviour
{
    /// <summary>
    /// Assigned in the Inspector. Start appends the first ten of each row to the matching team list
    /// and the last eight to containerSprites, so the order written here is the order later used by
    /// index.
    /// </summary>
    public Sprite u2f1, u2f2, u2f3, u2f4, u2f5, u2f6, u2f7, u2f8, u2f9, u2f10,
                  u3f1, u3f2, u3f3, u3f4, u3f5, u3f6, u3f7, u3f8, u3f9, u3f10,
                  u4f1, u4f2, u4f3, u4f4, u4f5, u4f6, u4f7, u4f8, u4f9, u4f10,
                  u6f1, u6f2, u6f3, u6f4, u6f5, u6f6, u6f7, u6f8, u6f9, u6f10,
                  u7f1, u7f2, u7f3, u7f4, u7f5, u7f6, u7f7, u7f8, u7f9, u7f10,
                  u9f1, u9f2, u9f3, u9f4, u9f5, u9f6, u9f7, u9f8, u9f9, u9f10,
                  u10f1, u10f2, u10f3, u10f4, u10f5, u10f6, u10f7, u10f8, u10f9, u10f10,
                  u11f1, u11f2, u11f3, u11f4, u11f5, u11f6, u11f7, u11f8, u11f9, u11f10,

                  u2, u3, u4, u6, u7, u9, u10, u11;

    /// <summary>
    /// Each team's read sets its flag once that team's fighters are parsed. killCount draws only
    /// when all eight are true and then clears them, and HandleChildChanged clears them before a
    /// reload.
    /// </summary>
    public bool u2done, u3done, u4done, u6done, u7done, u9done, u10done, u11done;

    /// <summary>
    /// Start appends ten sprites to each list, so any entries a list already holds from the
    /// Inspector come first and move those ten to higher indices. Each read picks a fighter's
    /// portrait by the fighter's position among its team's children.
    /// </summary>
    public List<Sprite> universe2Sprites,
                       universe3Sprites,
                       universe4Sprites,
                       universe6Sprites,
                       universe7Sprites,
                       universe9Sprites,
                       universe10Sprites,
                       universe11Sprites;

    /// <summary>
    /// Shared by all eight reads. finalKillList gathers every parsed fighter and aliveFighters
    /// gathers the ones not marked erased; both are emptied after each draw and before each reload.
    /// </summary>
    private List<fighterObject> finalKillList, aliveFighters;
    /// <summary>
    /// Starts false and becomes true after the first InitializeFirebase, so the ValueChanged
    /// handler is attached once per component.
    /// </summary>
    private bool listening;

    /// <summary>
    /// Indexed by team in the order Start adds the sprites: teams 2, 3, 4, 6, 7, 9, 10 and 11 map
    /// to indices 0 to 7. killCount's switch relies on this order.
    /// </summary>
    public List<Sprite> containerSprites;

    /// <summary>
    /// winner shows the last survivor's portrait. The children of mostKillsFightersContainer are
    /// the ranking slots, and killCount writes to the first five of them, so the container needs at
    /// least five children.
    /// </summary>
    public GameObject winner, mostKillsFightersContainer;
    // Use this for initialization
    void Start()
    {
        //create list of all sprites

        universe2Sprites.Add(u2f1);
        universe2Sprites.Add(u2f2);
        universe2Sprites.Add(u2f3);
        universe2Sprites.Add(u2f4);
        universe2Sprites.Add(u2f5);
        universe2Sprites.Add(u2f6);
        universe2Sprites.Add(u2f7);
        universe2Sprites.Add(u2f8);
        universe2Sprites.Add(u2f9);
        universe2Sprites.Add(u2f10);

        universe3Sprites.Add(u3f1);
        universe3Sprites.Add(u3f2);
        universe3Sprites.Add(u3f3);
        universe3Sprites.Add(u3f4);
        universe3Sprites.Add(u3f5);
        universe3Sprites.Add(u3f6);
        universe3Sprites.Add(u3f7);
        universe3Sprites.Add(u3f8);
        universe3Sprites.Add(u3f9);
        universe3Sprites.Add(u3f10);

        universe4Sprites.Add(u4f1);
        universe4Sprites.Add(u4f2);
        universe4Sprites.Add(u4f3);
        universe4Sprites.Add(u4f4);
        universe4Sprites.Add(u4f5);
        universe4Sprites.Add(u4f6);
        universe4Sprites.Add(u4f7);
        universe4Sprites.Add(u4f8);
        universe4Sprites.Add(u4f9);
        universe4Sprites.Add(u4f10);

        universe6Sprites.Add(u6f1);
        universe6Sprites.Add(u6f2);
        universe6Sprites.Add(u6f3);
        universe6Sprites.Add(u6f4);
        universe6Sprites.Add(u6f5);
        universe6Sprites.Add(u6f6);
        universe6Sprites.Add(u6f7);
        universe6Sprites.Add(u6f8);
        universe6Sprites.Add(u6f9);
        universe6Sprites.Add(u6f10);

        universe7Sprites.Add(u7f1);
        universe7Sprites.Add(u7f2);
        universe7Sprites.Add(u7f3);
        universe7Sprites.Add(u7f4);
        universe7Sprites.Add(u7f5);
        universe7Sprites.Add(u7f6);
        universe7Sprites.Add(u7f7);
        universe7Sprites.Add(u7f8);
        universe7Sprites.Add(u7f9);
        universe7Sprites.Add(u7f10);

        universe9Sprites.Add(u9f1);
        universe9Sprites.Add(u9f2);
        universe9Sprites.Add(u9f3);
        universe9Sprites.Add(u9f4);
        universe9Sprites.Add(u9f5);
        universe9Sprites.Add(u9f6);
        universe9Sprites.Add(u9f7);
        universe9Sprites.Add(u9f8);
        universe9Sprites.Add(u9f9);
        universe9Sprites.Add(u9f10);

        universe10Sprites.Add(u10f1);
        universe10Sprites.Add(u10f2);
        universe10Sprites.Add(u10f3);
        universe10Sprites.Add(u10f4);
        universe10Sprites.Add(u10f5);
        universe10Sprites.Add(u10f6);
        universe10Sprites.Add(u10f7);
        universe10Sprites.Add(u10f8);
        universe10Sprites.Add(u10f9);
        universe10Sprites.Add(u10f10);

        universe11Sprites.Add(u11f1);
        universe11Sprites.Add(u11f2);
        universe11Sprites.Add(u11f3);
        universe11Sprites.Add(u11f4);
        universe11Sprites.Add(u11f5);
        universe11Sprites.Add(u11f6);
        universe11Sprites.Add(u11f7);
        universe11Sprites.Add(u11f8);
        universe11Sprites.Add(u11f9);
        universe11Sprites.Add(u11f10);

        // The order of these eight adds is the mapping killCount uses. For example, team 9 is the
        // sixth add and is read back as containerSprites[5].
        containerSprites.Add(u2);
        containerSprites.Add(u3);
        containerSprites.Add(u4);
        containerSprites.Add(u6);
        containerSprites.Add(u7);
        containerSprites.Add(u9);
        containerSprites.Add(u10);
        containerSprites.Add(u11);

        // Created before InitializeFirebase, so every read continuation and HandleChildChanged
        // finds them non-null.
        finalKillList = new List<fighterObject>();
        aliveFighters = new List<fighterObject>();

        // Starts the eight reads. Their results arrive in later frames, after Start has returned.
        InitializeFirebase();

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Builds references to the root and the eight team nodes, starts one GetValueAsync per team
    /// and subscribes to ChildChanged. It runs from Start and again after every child change, and
    /// each call begins a fresh round of eight reads.
    /// </summary>
    void InitializeFirebase()
    {
        FirebaseApp app = FirebaseApp.DefaultInstance;

        app.SetEditorDatabaseUrl("https://YOUR-PROJECT-ID.firebaseio.com/");

        // All team nodes are children of this single root, so a ChildChanged subscription on it
        // fires for a change inside any team.
        DatabaseReference databaseReference = FirebaseDatabase.GetInstance(app).GetReference("universes");

        DatabaseReference u7Reference = databaseReference.Child("universe7");
        DatabaseReference u6Reference = databaseReference.Child("universe6");
        DatabaseReference u2Reference = databaseReference.Child("universe2");
        DatabaseReference u3Reference = databaseReference.Child("universe3");
        DatabaseReference u4Reference = databaseReference.Child("universe4");
        DatabaseReference u9Reference = databaseReference.Child("universe9");
        DatabaseReference u10Reference = databaseReference.Child("universe10");
        DatabaseReference u11Reference = databaseReference.Child("universe11");

        // This listener does nothing with the children it walks. InitializeFirebase runs again
        // from HandleChildChanged, so it is attached on the first run only.
        if (!listening) databaseReference.ValueChanged += (object sender2, ValueChangedEventArgs e2) => {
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

        // GetValueAsync completes off the main thread, and the eight reads finish in any order; each
        // continuation runs back on the main thread.
        // The done flags, not call order, decide when the merged ranking is drawn.
        u7Reference.GetValueAsync().ContinueWith(task => {
            // A faulted read is logged and leaves u7done false. The top-five panel is then not
            // redrawn until a later reload succeeds for every team.
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                // Clearing the flag before parsing means an exception below leaves this team
                // counted as not loaded.
                u7done = false;

                DataSnapshot snapshot = task.Result;

                // spriteCount follows the children in the order the snapshot yields them and picks
                // the portrait at that position. The team's sprite list must therefore hold at
                // least as many sprites as the node has children.
                int spriteCount = 0;
                bool erased = false;
                List<fighterObject> tempList = new List<fighterObject>();

                foreach (DataSnapshot childSnapshot in snapshot.Children)
                {
                    // Each field is read through its string form and then parsed, so a stored 3
                    // and a stored "3" both give 3. A missing field or non-integer text throws,
                    // which ends this continuation before the done flag is set.
                    int singleKills = int.Parse(childSnapshot.Child("singleKills").GetValue(true).ToString());
                    int jointKills = int.Parse(childSnapshot.Child("jointKills").GetValue(true).ToString());
                    int erasedInt = int.Parse(childSnapshot.Child("erased").GetValue(true).ToString());

                    // Any positive count marks the fighter as erased: 1 or 2 gives true, while 0
                    // or a negative number gives false.
                    if (erasedInt > 0)
                    {
                        erased = true;
                    }
                    else
                    {
                        erased = false;
                    }

                // The team number passed first is the value killCount's switch maps to a frame
                // sprite.
                tempList.Add(new fighterObject(7, singleKills, jointKills, childSnapshot.Child("name").GetValue(true).ToString(), childSnapshot.Child("eliminated").GetValue(true).ToString(),
                            childSnapshot.Child("jointEliminated").GetValue(true).ToString(), universe7Sprites[spriteCount], erased));
                    spriteCount++;
                }

                // The flag is set before killCount is called. If this is the last of the eight
                // reads, killCount then sees all flags true and draws in this same call.
                u7done = true;
                killCount(tempList);
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());
        // Team 6 is handled the same way as team 7; only the team number and the sprite list
        // differ.
        u6Reference.GetValueAsync().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                u6done = false;

                DataSnapshot snapshot = task.Result;

                int spriteCount = 0;
                bool erased = false;
                List<fighterObject> tempList = new List<fighterObject>();

                foreach (DataSnapshot childSnapshot in snapshot.Children)
                {
                    int singleKills = int.Parse(childSnapshot.Child("singleKills").GetValue(true).ToString());
                    int jointKills = int.Parse(childSnapshot.Child("jointKills").GetValue(true).ToString());
                    int erasedInt = int.Parse(childSnapshot.Child("erased").GetValue(true).ToString());

                    if (erasedInt > 0)
                    {
                        erased = true;
                    }
                    else
                    {
                        erased = false;
                    }

                tempList.Add(new fighterObject(6, singleKills, jointKills, childSnapshot.Child("name").GetValue(true).ToString(), childSnapshot.Child("eliminated").GetValue(true).ToString(),
                            childSnapshot.Child("jointEliminated").GetValue(true).ToString(), universe6Sprites[spriteCount], erased));
                    spriteCount++;
                }

                u6done = true;
                killCount(tempList);
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());
        // Team 2 is handled the same way, tagging its fighters with 2 and taking portraits from
        // universe2Sprites.
        u2Reference.GetValueAsync().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                u2done = false;

                DataSnapshot snapshot = task.Result;

                int spriteCount = 0;
                bool erased = false;
                List<fighterObject> tempList = new List<fighterObject>();

                foreach (DataSnapshot childSnapshot in snapshot.Children)
                {
                    int singleKills = int.Parse(childSnapshot.Child("singleKills").GetValue(true).ToString());
                    int jointKills = int.Parse(childSnapshot.Child("jointKills").GetValue(true).ToString());
                    int erasedInt = int.Parse(childSnapshot.Child("erased").GetValue(true).ToString());

                    if (erasedInt > 0)
                    {
                        erased = true;
                    }
                    else
                    {
                        erased = false;
                    }

                    tempList.Add(new fighterObject(2, singleKills, jointKills, childSnapshot.Child("name").GetValue(true).ToString(), childSnapshot.Child("eliminated").GetValue(true).ToString(),
                            childSnapshot.Child("jointEliminated").GetValue(true).ToString(), universe2Sprites[spriteCount], erased));
                    spriteCount++;
                }

                u2done = true;
                killCount(tempList);
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());
        // Team 3 is handled the same way, with its own flag and sprite list.
        u3Reference.GetValueAsync().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                u3done = false;

                DataSnapshot snapshot = task.Result;

                int spriteCount = 0;
                bool erased = false;
                List<fighterObject> tempList = new List<fighterObject>();

                foreach (DataSnapshot childSnapshot in snapshot.Children)
                {
                    int singleKills = int.Parse(childSnapshot.Child("singleKills").GetValue(true).ToString());
                    int jointKills = int.Parse(childSnapshot.Child("jointKills").GetValue(true).ToString());
                    int erasedInt = int.Parse(childSnapshot.Child("erased").GetValue(true).ToString());

                    if (erasedInt > 0)
                    {
                        erased = true;
                    }
                    else
                    {
                        erased = false;
                    }

                tempList.Add(new fighterObject(3, singleKills, jointKills, childSnapshot.Child("name").GetValue(true).ToString(), childSnapshot.Child("eliminated").GetValue(true).ToString(),
                            childSnapshot.Child("jointEliminated").GetValue(true).ToString(), universe3Sprites[spriteCount], erased));
                    spriteCount++;
                }

                u3done = true;
                killCount(tempList);
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());
        // Team 4 is handled the same way, with its own flag and sprite list.
        u4Reference.GetValueAsync().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                u4done = false;

                DataSnapshot snapshot = task.Result;

                int spriteCount = 0;
                bool erased = false;
                List<fighterObject> tempList = new List<fighterObject>();

                foreach (DataSnapshot childSnapshot in snapshot.Children)
                {
                    int singleKills = int.Parse(childSnapshot.Child("singleKills").GetValue(true).ToString());
                    int jointKills = int.Parse(childSnapshot.Child("jointKills").GetValue(true).ToString());
                    int erasedInt = int.Parse(childSnapshot.Child("erased").GetValue(true).ToString());

                    if (erasedInt > 0)
                    {
                        erased = true;
                    }
                    else
                    {
                        erased = false;
                    }

                tempList.Add(new fighterObject(4, singleKills, jointKills, childSnapshot.Child("name").GetValue(true).ToString(), childSnapshot.Child("eliminated").GetValue(true).ToString(),
                            childSnapshot.Child("jointEliminated").GetValue(true).ToString(), universe4Sprites[spriteCount], erased));
                    spriteCount++;
                }

                u4done = true;
                killCount(tempList);
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());
        // Team 9 is handled the same way, with its own flag and sprite list.
        u9Reference.GetValueAsync().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                u9done = false;

                DataSnapshot snapshot = task.Result;

                int spriteCount = 0;
                bool erased = false;
                List<fighterObject> tempList = new List<fighterObject>();

                foreach (DataSnapshot childSnapshot in snapshot.Children)
                {
                    int singleKills = int.Parse(childSnapshot.Child("singleKills").GetValue(true).ToString());
                    int jointKills = int.Parse(childSnapshot.Child("jointKills").GetValue(true).ToString());
                    int erasedInt = int.Parse(childSnapshot.Child("erased").GetValue(true).ToString());

                    if (erasedInt > 0)
                    {
                        erased = true;
                    }
                    else
                    {
                        erased = false;
                    }

                tempList.Add(new fighterObject(9, singleKills, jointKills, childSnapshot.Child("name").GetValue(true).ToString(), childSnapshot.Child("eliminated").GetValue(true).ToString(),
                            childSnapshot.Child("jointEliminated").GetValue(true).ToString(), universe9Sprites[spriteCount], erased));
                    spriteCount++;
                }

                u9done = true;
                killCount(tempList);
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());
        // Team 11's read starts before team 10's. Start order has no effect, because completion
        // order and the flags decide when drawing happens.
        u11Reference.GetValueAsync().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                u11done = false;

                DataSnapshot snapshot = task.Result;

                int spriteCount = 0;
                bool erased = false;
                List<fighterObject> tempList = new List<fighterObject>();

                foreach (DataSnapshot childSnapshot in snapshot.Children)
                {
                    int singleKills = int.Parse(childSnapshot.Child("singleKills").GetValue(true).ToString());
                    int jointKills = int.Parse(childSnapshot.Child("jointKills").GetValue(true).ToString());
                    int erasedInt = int.Parse(childSnapshot.Child("erased").GetValue(true).ToString());

                    if (erasedInt > 0)
                    {
                        erased = true;
                    }
                    else
                    {
                        erased = false;
                    }

                tempList.Add(new fighterObject(11, singleKills, jointKills, childSnapshot.Child("name").GetValue(true).ToString(), childSnapshot.Child("eliminated").GetValue(true).ToString(),
                            childSnapshot.Child("jointEliminated").GetValue(true).ToString(), universe11Sprites[spriteCount], erased));
                    spriteCount++;
                }

                u11done = true;
                killCount(tempList);
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());
        // Team 10 is handled the same way, with its own flag and sprite list.
        u10Reference.GetValueAsync().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                u10done = false;

                DataSnapshot snapshot = task.Result;

                int spriteCount = 0;
                bool erased = false;
                List<fighterObject> tempList = new List<fighterObject>();

                foreach (DataSnapshot childSnapshot in snapshot.Children)
                {
                    int singleKills = int.Parse(childSnapshot.Child("singleKills").GetValue(true).ToString());
                    int jointKills = int.Parse(childSnapshot.Child("jointKills").GetValue(true).ToString());
                    int erasedInt = int.Parse(childSnapshot.Child("erased").GetValue(true).ToString());

                    if (erasedInt > 0)
                    {
                        erased = true;
                    }
                    else
                    {
                        erased = false;
                    }

                tempList.Add(new fighterObject(10, singleKills, jointKills, childSnapshot.Child("name").GetValue(true).ToString(), childSnapshot.Child("eliminated").GetValue(true).ToString(),
                            childSnapshot.Child("jointEliminated").GetValue(true).ToString(), universe10Sprites[spriteCount], erased));
                    spriteCount++;
                }

                u10done = true;
                killCount(tempList);
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());
        // Removing the handler before adding it keeps a single ChildChanged subscription, even
        // though InitializeFirebase runs again on every change. Without the removal, each reload
        // would add another handler and multiply the reloads that follow.
        databaseReference.ChildChanged -= HandleChildChanged;
        databaseReference.ChildChanged += HandleChildChanged;
    }

    /// <summary>
    /// Runs when any team node under the root changes. Instead of patching one fighter, it discards
    /// all merged state and reloads all eight teams.
    /// </summary>
    void HandleChildChanged(object sender, ChildChangedEventArgs args)
    {
        // On an error, the panel keeps what was last drawn and no reload starts.
        if (args.DatabaseError != null)
        {
            Debug.LogError(args.DatabaseError.Message);
            return;
        }

        // Each reload rebuilds the merged list and the survivors from scratch. Clearing them here
        // keeps fighters from the previous read out of the ranking and the winner check while the
        // eight reads come back, and clearing the flags keeps reads of an unfinished round from
        // completing this one.
        finalKillList.Clear();
        aliveFighters.Clear();
        u2done = u3done = u4done = u6done = u7done = u9done = u10done = u11done = false;

        InitializeFirebase();
    }

    /// <summary>
    /// Called once per finished team read with that team's fighters. It adds them to the shared
    /// lists. On the call that completes the eighth team, it sets the winner, sorts the merged
    /// list, writes the first five fighters into the ranking slots and then resets the shared
    /// state.
    /// </summary>
    public void killCount(List<fighterObject> list)
    {
        string singleKillsText = string.Empty, jointKillsText = string.Empty;

        // globals.language selects the label prefixes. A value not covered here leaves both
        // prefixes empty, so the labels show only the info text. UK and FRENCH use the same solo
        // label.
        switch (globals.language)
        {
            case "UK":
                singleKillsText = "Solo Kills: ";
                jointKillsText = "Joint Kills: ";
                break;
            case "SPAIN":
                singleKillsText = "Solo Mata: ";
                jointKillsText = "Muertes conjuntas: ";
                break;
            case "FRENCH":
                singleKillsText = "Solo Kills: ";
                jointKillsText = "Morts conjointes: ";
                break;
            case "ITALIAN":
                singleKillsText = "Assolo Kills: ";
                jointKillsText = "Uccisioni congiunte: ";
                break;
        }

        // aliveFighters builds up across calls. The winner is decided only once all eight teams
        // are in, below.
        foreach (fighterObject fighter in list)
        {
            if (!fighter.Erased) //if not erased, an object that is erased cannot be winner
            {
                aliveFighters.Add(fighter);
            }
        }

        // Every fighter, erased or not, goes into the ranking list; only aliveFighters leaves
        // erased fighters out.
        finalKillList.AddRange(list);
        // For example, once the reads for teams 2, 3, 4, 6, 7, 9 and 10 have finished, the team 11
        // continuation sets u11done and calls here, and only then does this branch run.
        if (u2done && u3done && u4done && u6done && u7done && u9done && u10done && u11done)
        {
            // With zero or several survivors, the winner image keeps whatever sprite it already
            // had.
            if (aliveFighters.Count == 1) //if only one is left then someone won
            {
                winner.GetComponent<Image>().sprite = aliveFighters[0].Image;
            }

            List<GameObject> mostKillsFightersList = new List<GameObject>();

            // Slots are taken in the container's child order, so the first child becomes rank one.
            foreach (Transform child in mostKillsFightersContainer.transform)
            {
                mostKillsFightersList.Add(child.gameObject);
            }
            // The order comes from fighterObject's own comparison. The loop below takes the first
            // five entries after sorting, so at least five fighters must have been read across all
            // teams.
            finalKillList.Sort();
            for (int i = 0; i < 5; i++)
            {
                GameObject currentFightersContainer = mostKillsFightersList[i];
                // The slot's own Image takes the fighter's portrait.
                currentFightersContainer.GetComponent<Image>().sprite = finalKillList[i].Image;
                foreach (Transform child in currentFightersContainer.transform)
                {
                    // Maps the team number to its frame sprite; for example, team 10 gives
                    // containerSprites[6]. A team number outside these eight leaves the frame
                    // unchanged.
                    switch (finalKillList[i].Universe)
                    {
                        case 2:
                            // GetComponentInParent checks the child itself first and then its
                            // ancestors. The frame sprite therefore goes on the child's Image if
                            // it has one, and otherwise on the nearest ancestor that has one, such
                            // as the slot itself.
                            child.gameObject.GetComponentInParent<Image>().sprite = containerSprites[0];
                            break;
                        case 3:
                            child.gameObject.GetComponentInParent<Image>().sprite = containerSprites[1];
                            break;
                        case 4:
                            child.gameObject.GetComponentInParent<Image>().sprite = containerSprites[2];
                            break;
                        case 6:
                            child.gameObject.GetComponentInParent<Image>().sprite = containerSprites[3];
                            break;
                        case 7:
                            child.gameObject.GetComponentInParent<Image>().sprite = containerSprites[4];
                            break;
                        case 9:
                            child.gameObject.GetComponentInParent<Image>().sprite = containerSprites[5];
                            break;
                        case 10:
                            child.gameObject.GetComponentInParent<Image>().sprite = containerSprites[6];
                            break;
                        case 11:
                            child.gameObject.GetComponentInParent<Image>().sprite = containerSprites[7];
                            break;

                    }
                    // Text fields are found by tag among the child's direct children. A child with
                    // none of these tags is left untouched, and each tagged child needs a Text
                    // component.
                    foreach (Transform nestedChild in child)
                    {
                        if (nestedChild.gameObject.tag == "kill_count")
                        {
                            nestedChild.GetComponent<Text>().text = finalKillList[i].KillCount.ToString();
                        }
                        if (nestedChild.gameObject.tag == "name")
                        {
                            nestedChild.GetComponent<Text>().text = finalKillList[i].Name;
                        }
                        if (nestedChild.gameObject.tag == "info")
                        {
                            // Info and JointKillInfo are prefixed with the language labels chosen
                            // above.
                            nestedChild.GetComponent<Text>().text = singleKillsText + finalKillList[i].Info;
                        }
                        if (nestedChild.gameObject.tag == "jointKills")
                        {
                            nestedChild.GetComponent<Text>().text = finalKillList[i].JointKillCount.ToString();
                        }
                        if (nestedChild.gameObject.tag == "jointNames")
                        {
                            nestedChild.GetComponent<Text>().text = jointKillsText + finalKillList[i].JointKillInfo;
                        }
                    }
                }

            }
            // Resetting all flags, the merged list and the survivors means the next redraw waits
            // for a fresh read of all eight teams.
            u2done = false;
            u3done = false;
            u4done = false;
            u6done = false;
            u7done = false;
            u9done = false;
            u10done = false;
            u11done = false;
            finalKillList.Clear();
            aliveFighters.Clear();
            // mostKillsFightersList is local and rebuilt on each draw. list is the calling read's
            // own tempList, so emptying it does not affect the shared lists that were already
            // cleared.
            mostKillsFightersList.Clear();
            list.Clear();
        }
    }
}
