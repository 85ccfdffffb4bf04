/*
 * Runs a level countdown and a parking-then-hospital sequence. Time_Counter lowers level_time once
 * a second and sets gamestop at zero, and Update turns gamestop into Time.timeScale every frame.
 * Parking_Bar_On restarts the timer and fills the red bar over about a second. A full bar then
 * runs Hospital_Point_On at most once per component, guarded by hospital_point. That sequence
 * freezes the car, rotates "Leaver", swaps in the damaged car and finally shows Ending_Point.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GamePlay1 : MonoBehaviour
{
    public static int Counter;
    public GameObject Player_Car,Damage_Car;
    public GameObject Parking_point,Ending_Point;
    public GameObject White_Bar;
    public GameObject Red_Bar;
    public GameObject Water;
    public int level_time=100;

    public bool gamestop=false;


    void Awake()
    {

    }

    void Start()
    {
        StartCoroutine("Time_Counter");
 

    }

   
    // Update is called once per frame
    void Update()
    {
        // WaitForSeconds uses scaled time, so a timeScale of 0 also halts the countdown and every
        // other coroutine here.
        if (gamestop)
        {
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

   
    public void ReSume()
    {
        GameObject.Find("Paus_Panel").SetActive(false);
        gamestop = false;
        print("Resume");
    }

    public void Show_Pause_panal()
    {
        gamestop = true;
    }
    public void Show_Game_Control()
    {
        gamestop = true;
    }

    /// <summary>
    /// Each tick starts a fresh copy of itself by name, so StopAllCoroutines ends the chain. With
    /// level_time 100, gamestop is set after about 100 seconds.
    /// </summary>
    public IEnumerator Time_Counter()
    {
        yield return new WaitForSeconds(1);
        level_time-=1;
        if (level_time>0)
        {
            StartCoroutine("Time_Counter");
        }
        else
        {
            gamestop = true;
        }
    }

    public void Parking_Bar_On()
    {
        // This also cancels any running Fill_Effect or hospital sequence, so the timer must be
        // started again at once.
        StopAllCoroutines();
        StartCoroutine("Time_Counter");
        White_Bar.SetActive(true);
        Red_Bar.SetActive(true);
        StartCoroutine("Fill_Effect");
    }

    public void Parking_Bar_Off()
    {
        Player_Car.GetComponent<Rigidbody>().isKinematic = true;
        StopAllCoroutines();
        StartCoroutine("Time_Counter");
       
        White_Bar.SetActive(false);
        Red_Bar.SetActive(false);
    }

    bool hospital_point = false;

    IEnumerator Fill_Effect()
    {
        float amount = 0.1f;
        // Steps the fill through 0.1, 0.2 and so on, 0.1 seconds apart, and sets exactly 1
        // afterwards because the float sum can drift.
        for (int i = 0; i < 10; i++)
        {
            Red_Bar.GetComponent<Image>().fillAmount = amount;
            yield return new WaitForSeconds(0.1f);
            amount += 0.1f;
        }
        Red_Bar.GetComponent<Image>().fillAmount = 1;
        White_Bar.SetActive(false);
        Red_Bar.SetActive(false);
        // Empties the bar so the next fill starts from zero.
        Red_Bar.GetComponent<Image>().fillAmount = 0;
        if (hospital_point == false)
        {
            StartCoroutine("Hospital_Point_On");
            
        }


    }
    IEnumerator Hospital_Point_On()
    {
        hospital_point = true;
        yield return new WaitForSeconds(0);
     

        GameObject.Find("Parking_Point").SetActive(false);
        Player_Car.GetComponent<Rigidbody>().isKinematic = true;
        GameObject.Find("Amb_Camera").transform.GetChild(0).gameObject.SetActive(true);

        iTween.RotateTo(GameObject.Find("Leaver"), iTween.Hash("x", -22, "time", 3, "easeType", iTween.EaseType.linear));

        yield return new WaitForSeconds(3f);
        Damage_Car.SetActive(true);
        GameObject.Find("Dummy_Car").SetActive(false);
        yield return new WaitForSeconds(0.2f);
        GameObject.Find("Amb_Camera").transform.GetChild(0).gameObject.SetActive(false);
        Player_Car.GetComponent<Rigidbody>().isKinematic = false;

        Ending_Point.SetActive(true);
    }

    IEnumerator ShowAd()
    {
        while (!Advertisement.IsReady())
            yield return null;

        Advertisement.Show();
    }
 
}
