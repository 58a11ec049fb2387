/*
 * Rebound callbacks: report success and give the rebound angle.
 */
using UnityEngine;

public interface ReboundObjectDelegate {
    void reboundSucc();
    float reboundRadian();
}
