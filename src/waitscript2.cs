/*
 * Polls the static taskcom flag on trigger2 and plays a timed fueling sequence through chained
 * coroutines. Two seconds after the flag, fule is shown. Eight seconds later it is hidden and
 * "downoilchange" plays. After another 2s the player car is restored, and 4s after that the
 * markers are switched. The sequence takes about 16 seconds in total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class waitscript2 : MonoBehaviour
{

    public GameObject fule;
    public GameObject playercar;
    public GameObject camrotate;
    public GameObject rcccam;
    public GameObject compoint;
    public GameObject washpoint;
    public GameObject enablecar;
    public Animation anim;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (trigger2.taskcom)
        {


            StartCoroutine(wait());
            // The flag is cleared right away, so a single raised flag starts only one chain.
            trigger2.taskcom = false;
        }


    }



    IEnumerator wait()
    {
        yield return new WaitForSeconds(2f);
        {
            fule.SetActive(true);
            StartCoroutine(waitforstem());
        }
    }

    /// <summary>
    /// This step only waits and shows nothing, adding 2s before the 6s fueling wait.
    /// </summary>
    IEnumerator waitforstem()
    {
        yield return new WaitForSeconds(2f);
        StartCoroutine(waitforstemoff());
    }

    IEnumerator waitforstemoff()
    {
        yield return new WaitForSeconds(6f);

        fule.SetActive(false);
        anim.Play("downoilchange");
        StartCoroutine(waitfornewactive());
    }


    IEnumerator waitfornewactive()
    {
        yield return new WaitForSeconds(2f);
        playercar.SetActive(true);
        enablecar.SetActive(false);
        // The player car's rigidbody is made non-kinematic again so physics moves it after the
        // sequence.
        playercar.GetComponent<Rigidbody>().isKinematic = false;
        StartCoroutine(waitforcamfalse());
    }
        


    IEnumerator waitforcamfalse()
    {
        yield return new WaitForSeconds(4f);

        camrotate.SetActive(false);
        compoint.SetActive(true);
        washpoint.SetActive(false);
    }
}
