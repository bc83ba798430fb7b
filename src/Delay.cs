/*
 * Hides its object on Start and shows it again delayTime seconds later.
 */
using UnityEngine;

public class Delay : MonoBehaviour
{
    public float delayTime = 1f;

    public bool IsOnce = true;

    private bool isReset = false;

    // Use this for initialization
    void Start()
    {
        if (isReset)
            return;
        ResetDelay();
    }

    public void ResetDelay()
    {
        // Marks the delay as started so Start does not schedule it a second time.
        isReset = true;
        this.gameObject.SetActive(false);
        Invoke("DelayFunc", delayTime);
    }

    void DelayFunc()
    {
        this.gameObject.SetActive(true);
    }


}
