using UnityEngine;

/// <summary>
/// UI buttons of the oil-change level. The lift-up button calls liftupclick, and trigger3 starts
/// the lift once liftupchek is set.
/// </summary>
public class ButtonsRaycasting : MonoBehaviour
{
    // Static like trigger3's flags, so it is reset in Start.
    public static bool liftupchek;

    void Start()
    {
        liftupchek = false;
    }

    public void liftupclick()
    {
        liftupchek = true;
    }
}
