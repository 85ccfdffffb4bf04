/*
 * Runs a vehicle task scored by two UI bars. Collisions drain the damage bar, and states.isfailed
 * is called while it reads 0. While the vehicle is inside both triggers named "1" and "2", the
 * progress bar grows each frame. Once the progress bar is full, liftup is shown, and then
 * ButtonsRaycasting.liftupchek finishes the task. Finishing raises the static taskcom flag, which
 * waitscript3 polls.
 */
using UnityEngine;
using UnityEngine.UI;

public class trigger3 : MonoBehaviour
    {
    /// <summary>
    /// These statics outlive the scene, which is why Start resets them.
    /// </summary>
    public static bool ischek1;
    public static bool ischek2;
    public static bool taskcom;
     public static bool goinguplast;


    public GameObject point;
        public GameObject EnableCar;
        public GameObject camera;
    public GameObject liftup;
    public GameObject damgeslide;
    public Animation anim;
    public Transform Parent;
    /// <summary>
    /// ab, a and aa are one-shot latches: each starts at 1 and is set to 2 after its action runs
    /// once.
    /// </summary>
    public int ab;
    public int a;
    public int aa;
    public GAMEStates states;


    void Start()
        {
        ischek1 = false;
        ischek2 = false;
        taskcom = false;
        goinguplast = false;
        ab = 1;
        a = 1;
        aa = 1;

    }
      

    


    void Update()
        {
        // fillAmount is clamped at 0, so repeated 0.1 hits eventually reach exactly 0, after which
        // isfailed is called on every frame.
        if(damgeslide.GetComponent<Image>().fillAmount == 0)
            {
            states.isfailed();

            }


        if (point.GetComponent<Image>().fillAmount == 1)
            {

            if(aa == 1)
                {
                liftup.SetActive(true);
                aa = 2;
                }

          

            // This needs both the full bar and the external liftupchek flag, so the task waits
            // here until that flag is set.
            if (ab == 1&&ButtonsRaycasting.liftupchek)
                {
                point.SetActive(false);
                anim.Play("oilcahnge");
                // taskcom is set before this object deactivates itself, because afterwards its
                // Update no longer runs.
                taskcom = true;
                this.gameObject.SetActive(false);
                camera.SetActive(true);
                   EnableCar.SetActive(true);
                print("truueee");
                point.GetComponent<Image>().fillAmount = 0;
                ab = 2;
               
                }
            
            }



        // Progress only grows while both zone flags are set, and OnTriggerExit clears either flag,
        // which pauses filling.
        if (ischek1 && ischek2)
        {
            point.GetComponent<Image>().fillAmount +=0.01f;

            if (a == 1)
            {
                this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
                a = 2;
            }
        }





    }

    void OnCollisionEnter(Collision col)
    {
        if(col.collider.tag=="damages")

        { damgeslide.GetComponent<Image>().fillAmount -= 0.1f;
            print("ahan");
        }




        // Any collider whose root object is named TrafficCarsContainer counts as damage, in
        // addition to colliders tagged "damages".
        if(col.transform.root.gameObject.name== "TrafficCarsContainer")
        {
            damgeslide.GetComponent<Image>().fillAmount -= 0.1f;
        }
    }
       


    private void OnTriggerEnter(Collider col)
    {
       
        
            
        
        if (col.gameObject.tag == "Complete")
        {
            this.gameObject.GetComponent<Rigidbody>().isKinematic = true;
          
            states.isfinish();
        }
      

        if(col.gameObject.name == "1")
        {

            ischek1 = true;

        }

        if (col.gameObject.name == "2")
        {

            ischek2 = true;

        }
    }

    /// <summary>
    /// The zone flags are cleared on exit, so progress needs both triggers to be occupied at the
    /// same time.
    /// </summary>
    private void OnTriggerExit(Collider col)
    {
        if (col.gameObject.name == "1")
        {

            ischek1 = false;

        }

        if (col.gameObject.name == "2")
        {

            ischek2 = false;

        }
    }
}
