/*
 * Polls trigger3.taskcom and plays the post-lift sequence through chained coroutines. The first
 * three coroutines give 6s of waiting before "downoilchange" plays. Two seconds later car1 gets
 * the new material, the camera rotates, the shine effect starts and the player car is restored.
 * Ten seconds after that the markers are switched.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class waitscript3 : MonoBehaviour
{

    
    public GameObject ShinePartical;
    public GameObject playercar;
    public GameObject enablecar;
    public GameObject camrotate;
    public GameObject rcccam;
    public GameObject compoint;
    public GameObject washpoint;
    public Animation rotatecam;
    public Animation anim;
    public Material materialss;
    public GameObject car1;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // trigger3 disables its own object right after raising this flag, so this script must sit
        // on an object that stays active to see the flag.
        if (trigger3.taskcom)
           
        {


            StartCoroutine(wait());
            trigger3.taskcom = false;
        }


    }



    /// <summary>
    /// This and waitforstem only wait and act on nothing.
    /// </summary>
    IEnumerator wait()
    {
        yield return new WaitForSeconds(2f);
        {
            StartCoroutine(waitforstem());
        }
    }

    IEnumerator waitforstem()
    {
        yield return new WaitForSeconds(2f);
        StartCoroutine(waitforstemoff());
    }

    IEnumerator waitforstemoff()
    {
        yield return new WaitForSeconds(2f);
        anim.Play("downoilchange");
        StartCoroutine(waitfornewactive());
    }


    IEnumerator waitfornewactive()
    {
        yield return new WaitForSeconds(2f);
        car1.GetComponent<Renderer>().material = materialss;
        rotatecam.Play("rotatecam");


        ShinePartical.SetActive(true);
        playercar.SetActive(true);
        enablecar.SetActive(false);
        playercar.GetComponent<Rigidbody>().isKinematic = false;
        StartCoroutine(waitforcamfalse());
    }


    IEnumerator waitforcamfalse()
    {
        // The 10s wait covers the camera rotation started in waitfornewactive before camrotate is
        // turned off.
        yield return new WaitForSeconds(10f);

        camrotate.SetActive(false);
        compoint.SetActive(true);
        washpoint.SetActive(false);
    }
}
