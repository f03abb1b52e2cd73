/*
 * Reads the database node at the given path once and looks up its children by built keys. Each key
 * joins the argument, the word "fighter" and a number from 1 to the child count, so for
 * "universe7" with three children it prints the children "universe7fighter1" to
 * "universe7fighter3". Children under other keys are never looked up.
 */
using UnityEngine;
using System;
using Firebase;
using Firebase.Database;
using Firebase.Unity.Editor;
using System.Threading.Tasks;
public class checkDatabase : MonoBehaviour
{
    public void checkDB(string universeReference)
    {
        FirebaseEditorExtensions.SetEditorDatabaseUrl(FirebaseApp.DefaultInstance, "https://game-database.example/");
        FirebaseDatabase.DefaultInstance.GetReference(universeReference).GetValueAsync().ContinueWith(task => {
            if (task.IsFaulted)
            {
                Debug.LogError(task.Exception.Message);
            }
            else if (task.IsCompleted)
            {
                DataSnapshot snapshot = task.Result;
                for (int i = 0; i < snapshot.ChildrenCount; i++)
                {
                    int fighterNumber = i + 1;
                    print("fighter index : " + snapshot.Child(universeReference + "fighter" + fighterNumber));
                    if (snapshot.Child(universeReference + "fighter" + fighterNumber).GetValue(true).ToString().Equals("1"))
                    {
                        continue;
                    }
                }
            }
            return;
        }, TaskScheduler.FromCurrentSynchronizationContext());
    }
    void Update()
    {

    }
}
