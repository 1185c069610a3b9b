/*
 * Names two ad-display interval kinds, a time delay and a counter.
 */
using UnityEngine;

public enum eADS_DISPLAY_INTERVAL_TYPE
{
    TimeDelay,
    Counter
}
