using UnityEngine;

/// <summary>
/// Level state: shows the level-failed or the level-complete panel. trigger3 calls isfailed every
/// frame while the damage bar is empty; showing a shown panel again changes nothing.
/// </summary>
public class GAMEStates : MonoBehaviour
{
    public GameObject failedpanel;
    public GameObject completepanel;

    public void isfailed()
    {
        failedpanel.SetActive(true);
    }

    public void isfinish()
    {
        completepanel.SetActive(true);
    }
}
