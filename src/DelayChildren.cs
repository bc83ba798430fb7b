/*
 * Restarts the listed Delay components each time this object is enabled.
 */
using UnityEngine;
using System.Collections.Generic;
public class DelayChildren : MonoBehaviour
{

    public List<Delay> Children = new List<Delay>();

	void OnEnable() {
        if (Children != null && Children.Count > 0)
        {
            for (int i = 0; i < Children.Count; i++)
            {
                // Drops any pending reactivation so only the new delay fires.
                Children[i].CancelInvoke();
                Children[i].ResetDelay();
            }
        }
	}

}
