/*
 * Polls the static taskcom flag on trigger and, when it is set, plays a timed wash sequence
 * through chained coroutines. Each coroutine waits, acts, then starts the next one. The steps come
 * 2s apart: shower on, steam on, shower off with "downanim", then the car is restored with the new
 * material. Ten seconds later the markers are switched. The whole chain takes about 18 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class waitscript : MonoBehaviour
{
    
     public GameObject shower;
    public GameObject steam;
    public GameObject ShinePartical;
    public GameObject playercar;
    public GameObject enablecar;
    public GameObject camrotate;
    public GameObject rcccam;
    public GameObject compoint;
    public GameObject washpoint;
    public GameObject arrow;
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
        if (trigger.taskcom)
            {
            
                
            StartCoroutine(wait());
            // The flag is cleared in the same frame the chain starts, so one raised flag starts
            // exactly one sequence instead of one per frame.
            trigger.taskcom = false;
             }


    }



        IEnumerator wait()
        {
            yield return new WaitForSeconds(2f);
            {
            shower.SetActive(true);
            StartCoroutine(waitforstem());
            }
        }

        IEnumerator waitforstem()
        {
        yield return new WaitForSeconds(2f);
        steam.SetActive(true);
        StartCoroutine(waitforstemoff());
    }

        IEnumerator waitforstemoff()
        {
        yield return new WaitForSeconds(2f);
        
            shower.SetActive(false);
            anim.Play("downanim");
            StartCoroutine(waitfornewactive());
        }


        IEnumerator waitfornewactive()
        {
        yield return new WaitForSeconds(2f);
        car1.GetComponent<Renderer>().material = materialss;
        rotatecam.Play("rotatecam");
        steam.SetActive(false);
            ShinePartical.SetActive(true);
        playercar.SetActive(true);
            enablecar.SetActive(false);
            playercar.GetComponent<Rigidbody>().isKinematic = false;
            StartCoroutine(waitforcamfalse());
        }


        IEnumerator waitforcamfalse()
        {
        // The 10s wait leaves time for the camera rotation animation before the camera object is
        // disabled.
        yield return new WaitForSeconds(10f);

        camrotate.SetActive(false);
        compoint.SetActive(true);
        washpoint.SetActive(false);
        arrow.SetActive(false);
    }
    }
