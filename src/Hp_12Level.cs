/*
 * Counts a slider down by one each second from 65, raising the "20Hp" and "0Hp" events on the FSM
 * of the object named Hp.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hp_12Level : MonoBehaviour
{
    private int MaxHp = 65;
    private int NowHp = 65;

    private Slider HpSlider;
    private PlayMakerFSM fsm;
    void Start()
    {
        HpSlider = gameObject.GetComponent<Slider>();
        fsm = GameObject.Find("Hp").GetComponent<PlayMakerFSM>();
 
        // Timer first runs after one second and then repeats every second. From 65, the "20Hp"
        // event comes after 45 ticks and "0Hp" after 65.
        InvokeRepeating("Timer", 1, 1);
    }

    public void Timer(){
        NowHp -= 1;
        HpSlider.value = NowHp;

        if (NowHp == 20)
        {
            fsm.Fsm.Event("20Hp");
        }

        if (NowHp == 0)
        {
            fsm.Fsm.Event("0Hp");
        }
    }

    /// <summary>
    /// Hides the bar and refills it to MaxHp.
    /// </summary>
    public void DesHp()
    {
        gameObject.SetActive(false);
        NowHp = MaxHp;
    }
}
