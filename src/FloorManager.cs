/*
 * Shows which floor the player's icon is on and labels it. Floor-change events, subscribed in
 * Awake and removed in OnDestroy, set floorText and activate only the matching icon. A coroutine
 * started in Start copies floorText into the label at the end of every frame, so the label starts
 * as "Roof" and lags a change by at most one frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FloorManager : MonoBehaviour
{
    [Header("Map Icons")]
    public GameObject[] ManIcons;

    [Header("Floor Text")]
    public UILabel FloorText;
    string floorText = "Roof";

    string[] floorNames = new string[]{"Roof","1st Level Down","2nd Level Down","3rd Level Down","4th Level Down","5th Level Down"};

    GameDataManager saveData = new GameDataManager();

    private void Awake() {
        BrarevelEvents.OnFloorChange += BrarevelEvents_OnFloorChange;
    }

    private void OnDestroy() {
        BrarevelEvents.OnFloorChange -= BrarevelEvents_OnFloorChange;
    }

    void Start() {
        StartCoroutine(SetFloorText());
    }

    void changeFloorStatus(int floorNum){
        // floorNum must be 0 to 5 or this index throws; for example 2 gives "2nd Level Down" and
        // leaves only ManIcons[2] active.
        floorText = floorNames[floorNum];
        for (int i = 0; i < ManIcons.Length; i++)
        {
            if (i==floorNum)
            {
                ManIcons[i].gameObject.SetActive(true);
            }else {
                ManIcons[i].gameObject.SetActive(false);
            }
        }
    }

    IEnumerator SetFloorText() {
        while (true)
        {
            // While the label is hidden or disabled the write is skipped, and the latest floorText
            // appears once it is shown again.
            if ( FloorText.gameObject.activeSelf && FloorText.enabled)
            {
                FloorText.text = floorText;
            }
            yield return new WaitForEndOfFrame();
        }
    }

    void BrarevelEvents_OnFloorChange(int _item)
    {
        // The handler is removed at destruction; Unity's null check also skips destroyed instances.
        if (this != null) {
            changeFloorStatus(_item); 
        }
    }
}
