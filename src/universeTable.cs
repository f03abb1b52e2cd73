/*
 * Reads the state of eight universes from a Firebase Realtime Database and shows them as a ranked
 * board with overall fighter and elimination counts. InitializeFirebase reads the totalKills list
 * first. Chained on that read, it reads each universe, counts fighters not marked erased and hands
 * a uniObj to killCount, which keeps one entry per universe in finalUniverseList. Each read then
 * raises its own done flag. Update waits until all eight flags are up, then sorts the list, fills
 * the slots under mostKillsFightersContainer, calls updateText and lowers the flags. A change to
 * any child of universes clears the list and flags and runs every read again.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Firebase;
using Firebase.Database;
using Firebase.Unity.Editor;
using System;
using System.Threading.Tasks;

public class universeTable : MonoBehaviour {

    /// <summary>
    /// Per-universe badges, each passed into that universe's uniObj by its read. Start also gathers
    /// them into universeBadgeSprites.
    /// </summary>
    public Sprite u2Badge, u3Badge, u4Badge, u6Badge, u7Badge, u9Badge, u10Badge, u11Badge;
    public Sprite u2Container, u3Container, u4Container, u6Container, u7Container, u9Container, u10Container, u11Container;
    /// <summary>
    /// Filled in Start in the fixed order 2, 3, 4, 6, 7, 9, 10, 11, so an index in either list
    /// follows that universe order.
    /// </summary>
    public List<Sprite> universeBadgeSprites = new List<Sprite>();
    public List<Sprite> universeContainerSprites = new List<Sprite>();

    public List<uniObj> universes = new List<uniObj>();
    /// <summary>
    /// Holds one uniObj per universe that still has fighters. killCount replaces entries by
    /// universe number, and HandleChildChanged empties the list before a reload.
    /// </summary>
    public List<uniObj> finalUniverseList = new List<uniObj>();

    /// <summary>
    /// Its direct children become the mostKillsFighters display slots, in hierarchy order.
    /// </summary>
    public GameObject mostKillsFightersContainer; 
    /// <summary>
    /// Its Image takes the badge of the single remaining universe when only one entry is left.
    /// </summary>
    public GameObject winningContainer;

    public Text fighterLeftText;
    public Text eliminationsText;
    public Text winnersText;
    public Text winfighterText;
    public Text winuniverseText;
    //ALL FIREBASE CODE//
    public List<GameObject> mostKillsFighters = new List<GameObject>();
    /// <summary>
    /// Holds eliminations per universe, parsed from the children of universes/totalKills in
    /// snapshot order. Each universe read takes its own index from it, and updateText sums it.
    /// </summary>
    public List<int> totalKillsList = new List<int>();
    /// <summary>
    /// Guards the ValueChanged subscription across repeated InitializeFirebase calls.
    /// </summary>
    private bool listening;
    /// <summary>
    /// One flag per universe read, raised when that read finishes, so Update redraws only after all
    /// eight are in.
    /// </summary>
    public bool u2done = false, u3done = false, u4done = false, u6done = false, u7done = false, u9done = false, u10done = false, u11done = false;

    // Use this for initialization
    void Start() {
        //Initalize Universe Sprites//
        universeBadgeSprites.Add(u2Badge);
        universeBadgeSprites.Add(u3Badge);
        universeBadgeSprites.Add(u4Badge);
        universeBadgeSprites.Add(u6Badge);
        universeBadgeSprites.Add(u7Badge);
        universeBadgeSprites.Add(u9Badge);
        universeBadgeSprites.Add(u10Badge);
        universeBadgeSprites.Add(u11Badge);

        // Container sprites follow the same universe order as the badges.
        universeContainerSprites.Add(u2Container);
        universeContainerSprites.Add(u3Container);
        universeContainerSprites.Add(u4Container);
        universeContainerSprites.Add(u6Container);
        universeContainerSprites.Add(u7Container);
        universeContainerSprites.Add(u9Container);
        universeContainerSprites.Add(u10Container);
        universeContainerSprites.Add(u11Container);
        // Both lists are replaced here, so any entries set in the Inspector are dropped before the
        // first read.
        finalUniverseList = new List<uniObj>();
        universes = new List<uniObj>();
        // Slot order follows child order, and slot i shows the i-th entry after sorting.
        foreach (Transform child in mostKillsFightersContainer.transform)
        {
            mostKillsFighters.Add(child.gameObject);
        }

        //Firebase Stuff//
        InitializeFirebase();
    }
    void Update()
    {
        
        // ContinueWith callbacks run on the main thread. They only set flags and fill the list, and
        // the UI is written here.
        if(u2done && u3done && u4done && u6done && u7done && u9done && u10done && u11done)
        {
            // The order comes from uniObj's own comparison and decides which slot each universe
            // fills.
            finalUniverseList.Sort();
            for (int i = 0; i < mostKillsFighters.Count; i++)
            {
                // Slots past the number of surviving universes are skipped and keep whatever they
                // showed last.
                if(i < finalUniverseList.Count)
                {
                    GameObject container = mostKillsFighters[i];
                    container.GetComponent<Image>().sprite = finalUniverseList[i].Image;
                    // Text fields are found two levels down by tag, so tagged Text objects must be
                    // grandchildren of the slot. A tagged object without a Text component makes
                    // the .text access throw.
                    foreach (Transform child in container.transform)
                    {
                        foreach (Transform grandchild in child)
                        {
                            if (grandchild.gameObject.tag == "kill_count")
                            {
                                grandchild.GetComponent<Text>().text = finalUniverseList[i].FightersLeft.ToString();
                            }
                            if (grandchild.gameObject.tag == "name")
                            {
                                grandchild.GetComponent<Text>().text = finalUniverseList[i].Name + " " + finalUniverseList[i].Universe.ToString();
                            }
                            if (grandchild.gameObject.tag == "info")
                            {
                                // Fields are joined with CRLF line breaks, and the entry's Kills
                                // string ends the block.
                                grandchild.GetComponent<Text>().text = "God: " + finalUniverseList[i].GodName + "\r\n" + "Angel: " + finalUniverseList[i].AngelName 
                                    + "\r\n" + "Kai: " + finalUniverseList[i].KaiName + "\r\n" + "Captain: " + finalUniverseList[i].capName + "\r\n" + finalUniverseList[i].Kills;
                            }

                        }
                    }
                }
              
            }
            // Totals and labels are refreshed in the same round as the slots.
            updateText();
            // Lowering the flags makes this block run once per completed round instead of every
            // frame. The next set of reads raises them again.
            u2done = false;
            u3done = false;
            u4done = false;
            u6done = false;
            u7done = false;
            u9done = false;
            u10done = false;
            u11done = false;
            
        }
    }
    private void InitializeFirebase()
    {

            // The editor database URL is set on the default app each time this runs, reloads from
            // HandleChildChanged included.
            FirebaseApp app = FirebaseApp.DefaultInstance;
            FirebaseEditorExtensions.SetEditorDatabaseUrl(app, "https://game-database.example/");


        // All reads sit under the universes node, whose ChildChanged event further down also
        // triggers reloads.
        DatabaseReference reference = Firebase.Database.FirebaseDatabase.GetInstance(app).GetReference("universes");
            // Totals come from totalKills, and eight universe nodes are read: 2, 3, 4, 6, 7, 9, 10
            // and 11.
            DatabaseReference totalKillsRef = reference.Child("totalKills");
            DatabaseReference universe7Ref = reference.Child("universe7");
            DatabaseReference universe6Ref = reference.Child("universe6");
            DatabaseReference universe2Ref = reference.Child("universe2");
            DatabaseReference universe3Ref = reference.Child("universe3");
            DatabaseReference universe4Ref = reference.Child("universe4");
            DatabaseReference universe9Ref = reference.Child("universe9");
            DatabaseReference universe10Ref = reference.Child("universe10");
            DatabaseReference universe11Ref = reference.Child("universe11");

            // InitializeFirebase runs again from HandleChildChanged, so this listener is added once.
            if (!listening) reference.ValueChanged += (object sender2, ValueChangedEventArgs e2) => {
                // Errors reported for the whole node are only logged.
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
            // Set after the first subscription so later calls skip adding the listener.
            listening = true;
            // The totals are read first, and every universe read below is chained on this task.
            Task killsRead = totalKillsRef.GetValueAsync().ContinueWith(task => {
                if (task.IsFaulted)
                {
                    Debug.LogError(task.Exception.Message);
                }
                else if (task.IsCompleted)
                {
                   
                    DataSnapshot snapshot = task.Result;
                    // Cleared so a reload replaces the totals instead of appending to them.
                    totalKillsList.Clear();
                    foreach (var childSnapshot in snapshot.Children)
                    {

                        // int.Parse throws on a value that is not an integer, which faults
                        // killsRead and leaves the list partly filled.
                        totalKillsList.Add(int.Parse(childSnapshot.GetValue(true).ToString()));
                    }

                }
            }, TaskScheduler.FromCurrentSynchronizationContext());

            // Each universe read starts once the totals are in, as it takes its kill count from them.
            killsRead.ContinueWith(read => universe7Ref.GetValueAsync()).Unwrap().ContinueWith(task => {
                // Because ContinueWith is used without options, the chained read starts whether
                // killsRead succeeded or faulted. Unwrap makes this task the snapshot read itself,
                // so its own failure is the one seen here.
                if (task.IsFaulted)
                {
                    Debug.LogError(task.Exception.Message);
                }
                else if (task.IsCompleted)
                {
                // The flag stays down while this universe's new result is being built.
                u7done = false;
                DataSnapshot snapshot = task.Result;
                    // Each universe starts at 10 fighters and loses one for each child whose
                    // erased value reads "1". For example, 3 erased children leave 7.
                    int count = 10;
                    foreach (var childSnapshot in snapshot.Children)
                    {
                        // Only the exact text "1" counts as erased. Any other value, such as "0",
                        // keeps the fighter in.
                        if(childSnapshot.Child("erased").GetValue(true).ToString() == "1")
                        {
                            count = count - 1;
                        }
                }
                // A universe with no fighters left adds no entry and drops off the board. A reload
                // has already cleared the list, so its old entry is gone too.
                if (count > 0)
                {
                    // Index 6 is read as universe 7's total. The eight reads use indices 0 to 7 in
                    // their own fixed mapping, so the totalKills children must arrive in that
                    // order.
                    killCount(new uniObj(7, count, "Universe", "Beerus", "Whis", "Shin", "Gohan", "Kill Count : " + totalKillsList[6], u7Badge));
                }
                // Set after the add, and for a universe with no fighters left too. A read that can't
                // make its entry (no kill totals) holds the redraw back.
                u7done = true;
                    count = 0;
            }
            }, TaskScheduler.FromCurrentSynchronizationContext());

        // Same steps as the universe 7 read, for universe 6 with its total at index 5.
        killsRead.ContinueWith(read => universe6Ref.GetValueAsync()).Unwrap().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                DataSnapshot snapshot = task.Result;
                u6done = false;
                int count = 10;
                foreach (var childSnapshot in snapshot.Children)
                {
                    if (childSnapshot.Child("erased").GetValue(true).ToString() == "1")
                    {
                        count = count - 1;
                    }
                }
                if (count > 0)
                {
                    killCount(new uniObj(6, count, "Universe", "Champa", "Vados", "Fuwa", "Cabba", "Kill Count : " + totalKillsList[5], u6Badge));
                }
                u6done = true;
                count = 0;
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());

        // Same steps for universe 2, whose total is taken from index 2.
        killsRead.ContinueWith(read => universe2Ref.GetValueAsync()).Unwrap().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                
                DataSnapshot snapshot = task.Result;
                u2done = false;
                int count = 10;
                foreach (var childSnapshot in snapshot.Children)
                {
                    if (childSnapshot.Child("erased").GetValue(true).ToString() == "1")
                    {
                        count = count - 1;
                    }
                }
                if (count > 0)
                {
                    killCount(new uniObj(2, count, "Universe", "Helles", "Sour", "Peru", "Brianne", "Kill Count : " + totalKillsList[2], u2Badge));
                }
                u2done = true;
                count = 0;
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());

        // Same steps for universe 3, total at index 3.
        killsRead.ContinueWith(read => universe3Ref.GetValueAsync()).Unwrap().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                u3done = false;
                DataSnapshot snapshot = task.Result;
                int count = 10;
                foreach (var childSnapshot in snapshot.Children)
                {
                    if (childSnapshot.Child("erased").GetValue(true).ToString() == "1")
                    {
                        count = count - 1;
                    }
                }
                if (count > 0)
                {
                    killCount(new uniObj(3, count, "Universe", "Mosco", "Campari", "Ea", "Paparoni", "Kill Count : " + totalKillsList[3], u3Badge));
                }
                u3done = true;
                count = 0;
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());

        // Same steps for universe 4, total at index 4.
        killsRead.ContinueWith(read => universe4Ref.GetValueAsync()).Unwrap().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                u4done = false;
                DataSnapshot snapshot = task.Result;
                int count = 10;
                foreach (var childSnapshot in snapshot.Children)
                {
                    if (childSnapshot.Child("erased").GetValue(true).ToString() == "1")
                    {
                        count = count - 1;
                    }
                }
                if (count > 0)
                {
                    killCount(new uniObj(4, count, "Universe", "Quitela", "Cognac", "Kuru", "unknown", "Kill Count : " + totalKillsList[4], u4Badge));
                }
                u4done = true;
                count = 0;
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());

        // Same steps for universe 9, total at index 7.
        killsRead.ContinueWith(read => universe9Ref.GetValueAsync()).Unwrap().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                DataSnapshot snapshot = task.Result;
                u9done = false;
                int count = 10;
                foreach (var childSnapshot in snapshot.Children)
                {
                    if (childSnapshot.Child("erased").GetValue(true).ToString() == "1")
                    {
                        count = count - 1;
                    }
                }
                if (count > 0)
                {
                    killCount(new uniObj(9, count, "Universe", "Sidra", "Mojito", "Roh", "unknown", "Kill Count : " + totalKillsList[7], u9Badge));
                }
                u9done = true;
                count = 0;
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());

        // Same steps for universe 11, total at index 1.
        killsRead.ContinueWith(read => universe11Ref.GetValueAsync()).Unwrap().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {

                DataSnapshot snapshot = task.Result;
                u11done = false;
                int count = 10;
                foreach (var childSnapshot in snapshot.Children)
                {
                    if (childSnapshot.Child("erased").GetValue(true).ToString() == "1")
                    {
                        count = count - 1;
                    }
                }
                if (count > 0)
                {
                    killCount(new uniObj(11, count, "Universe", "Belmond", "Marcarita", "Khai", "Toppo", "Kill Count : " + totalKillsList[1], u11Badge));
                }
                u11done = true;
                count = 0;
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());

        // Same steps for universe 10, total at index 0.
        killsRead.ContinueWith(read => universe10Ref.GetValueAsync()).Unwrap().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {


                DataSnapshot snapshot = task.Result;
                u10done = false;
                int count = 10;
                foreach (var childSnapshot in snapshot.Children)
                {
                    if (childSnapshot.Child("erased").GetValue(true).ToString() == "1")
                    {
                        count = count - 1;
                    }
                }
                if (count > 0)
                {
                    killCount(new uniObj(10, count, "Universe", "Rumsshi", "Cus", "Gowasu", "Murichim", "Kill Count : " + totalKillsList[0], u10Badge));
                }
                u10done = true;
                count = 0;
            }
        }, TaskScheduler.FromCurrentSynchronizationContext());

            // InitializeFirebase runs again from HandleChildChanged, so the handler is removed first
            // to keep exactly one subscription.
            reference.ChildChanged -= HandleChildChanged;
            reference.ChildChanged += HandleChildChanged;
        }
        /// <summary>
        /// Runs when any child of universes changes, totalKills included, and rebuilds the board
        /// from fresh reads. On a database error it logs and returns, leaving the current board and
        /// flags as they are.
        /// </summary>
        void HandleChildChanged(object sender, ChildChangedEventArgs args)
        {
            if (args.DatabaseError != null)
            {
                Debug.LogError(args.DatabaseError.Message);
                return;
            }
            // Cleared first so entries from the previous round are not shown twice, and the flags
            // too, so reads of an unfinished round can't complete this one.
            finalUniverseList.Clear();
            u2done = u3done = u4done = u6done = u7done = u9done = u10done = u11done = false;

            // Runs every read again and resubscribes. The listening flag and the unsubscribe
            // before subscribe keep the handlers from multiplying.
            InitializeFirebase();
        }

    /// <summary>
    /// Example: with universe 7 held at 9 fighters, a new universe 7 entry at 8 removes the old
    /// one, so the list keeps one entry per universe.
    /// </summary>
    public void killCount(uniObj obj)
    {

        // Reloads can overlap, so a universe's new entry takes the place of the one already held.
        finalUniverseList.RemoveAll(u => u.Universe == obj.Universe);
        finalUniverseList.Add(obj);
    }
    public void updateText()
    {
        int totalKills = 0;
        // 10 fighters in each of 8 universes gives 80 at the start. Eliminations are subtracted,
        // so totals summing to 12 leave 68.
        int fightersLeft = (10*8);
        // A lone remaining entry is shown as the winner. With several entries, or none, the
        // winning container is left unchanged.
        if(finalUniverseList.Count == 1)
        {
            winningContainer.GetComponent<Image>().sprite = finalUniverseList[0].Image;
        }
        foreach (var kills in totalKillsList)
        {
            totalKills = totalKills + kills;
        }
        fightersLeft = fightersLeft - totalKills;
        // Labels follow globals.language. A value outside these four cases leaves all five texts
        // unchanged, the counts included.
        switch (globals.language)
        {

            case "UK":
                fighterLeftText.text = "FIGHTERS LEFT : " + fightersLeft;
                eliminationsText.text = "ELIMINATIONS : " + totalKills;
                winnersText.text = "WINNERS";
                winfighterText.text = "FIGHTER";
                winuniverseText.text = "UNIVERSE";
                break;
            case "SPAIN":
            fighterLeftText.text = "LUCHADORES IZQUIERDOS : " + fightersLeft;
                eliminationsText.text = "ELIMINACIONES : " + totalKills;
                winnersText.text = "GANADORES";
                winfighterText.text = "COMBATIENTE";
                winuniverseText.text = "UNIVERSO";
                break;
            case "FRENCH":
            fighterLeftText.text = "FIGHTERS GAUCHE : " + fightersLeft;
                eliminationsText.text = "ÉLIMINATIONS : " + totalKills;
                winnersText.text = "GAGNANTS";
                winfighterText.text = "COMBATTANT";
                winuniverseText.text = "UNIVERS";
                break;
            case "ITALIAN":
            fighterLeftText.text = "I COMBATTENTI A SINISTRA : " + fightersLeft;
                eliminationsText.text = "ELISIONI : " + totalKills;
                winnersText.text = "VINCITORI";
                winfighterText.text = "COMBATTENTE";
                winuniverseText.text = "UNIVERSO";
                break;
        }


    }
}
