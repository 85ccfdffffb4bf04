using UnityEngine;

/// <summary>
/// Wash point on the player car. Entering "washpoint" hands the car over to waitscript, and the
/// complete point finishes the level.
/// </summary>
public class trigger : MonoBehaviour
    {
    // waitscript reads taskcom and clears it.
    public static bool taskcom;

    public GameObject EnableCar;
    public GameObject camera;
    public GAMEStates states;

    void Start()
        {
        taskcom = false;
        }

    private void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "Complete")
        {
            this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            states.isfinish();
        }

        if (col.gameObject.name == "washpoint")
        {
            this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
            taskcom = true;
            this.gameObject.SetActive(false);
            camera.SetActive(true);
            EnableCar.SetActive(true);
        }
    }
}
