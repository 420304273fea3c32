/*
 * Timed tutorial overlay for level 2. Start hides most hints and records the time, but leaves zz1
 * in whatever state it already has. After two seconds hand3/quan3 give way to hand4/quan4; after
 * four seconds hand1/quan1 appear and zz1 is hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Level2Panel : SolsaVia.SXUIBaseView
{
    public GameObject hand1;
    public GameObject hand2;
    public GameObject quan1;
    public GameObject quan2;
    public GameObject zz1;
    public GameObject hand3;
    public GameObject hand4;
    public GameObject quan3;
    public GameObject quan4;

    private float time;
    void Start()
    {
        hand1.SetActive(false);
        hand2.SetActive(false);
        quan1.SetActive(false);
        quan2.SetActive(false);
        hand4.SetActive(false);
        quan4.SetActive(false);
        time = Time.time;
    }

    private void Update()
    {
        // Setting time to 0 stops both branches from running again. Because this check comes
        // first, hand4 is not reactivated in the frame where the sequence ends.
        if (time!=0&&Time.time-time>4)
        {
            hand4.SetActive(false);
            hand1.SetActive(true);
            quan4.SetActive(false);
            quan1.SetActive(true);
            zz1.SetActive(false);
            time = 0;
        }
        if (time!=0&&Time.time-time>2)
        {
            hand3.SetActive(false);
            hand4.SetActive(true);
            quan3.SetActive(false);
            quan4.SetActive(true);
        }
    }
}
