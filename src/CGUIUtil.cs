/*
 * Four option enums for GUI work: fade directions, scroll axes, GUI item kinds, and item-manager
 * lifecycle states.
 */
using UnityEngine;

public enum eFadeConditions
{
    NoFade,
    FadeInOnly,
    FadeOutOnly,
    FadeInAndOut
}

public enum eScrollType
{
    ScorllNone,
    ScorllVertical,
    ScorllHorizontal,
    ScorllAll
}

public enum eGUI_ITEM_TYPE
{
    Image,
    Text,
    Button,
}

public enum eGUI_ITEMS_MANAGER_STATE
{
    Enter,
    Settled,
    Exiting,
    ExitComplete
}
