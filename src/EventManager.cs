/*
 * Runs child event tiles one at a time in hierarchy order: Awake registers each with this manager
 * and leaves only the first active.
 */
using System.Collections.Generic;
using UnityEngine;

public class EventManager : MonoBehaviour
{
    protected List<EventTile> _events;

    void Awake()
    {
        _events = new List<EventTile>();

        var childrenCount = transform.childCount;

        for (var x = 0; x < childrenCount; x++)
        {
            var child = transform.GetChild(x);
            var eventTile = child.GetComponent<EventTile>();
            eventTile.SetEventManager(this);

            if(x != 0)
                eventTile.gameObject.SetActive(false);

            _events.Add(eventTile);
        }
    }

    public void Next()
    {
        // Next destroys the current tile and activates the next; on an empty list this index
        // throws.
        DestroyImmediate(_events[0].gameObject);
        _events.RemoveAt(0);
        if (_events.Count > 0) _events[0].gameObject.SetActive(true);
    }
}
