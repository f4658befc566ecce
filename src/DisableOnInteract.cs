/*
 * Each physics step, shows or hides one target object based on the gun's magazine state, a sight
 * flipper's aperture flag, or both, with reverse inverting the result. When both checks are
 * enabled, the flipper check runs second, so its result is the one left in place.
 */
using UnityEngine;
using FistVR;


public class DisableOnInteract : MonoBehaviour
{
    public AR15HandleSightFlipper flipper;
    public GameObject targetobj;
    public FVRFireArm gun;
    public bool useflipper;
    public bool usemag;
    public bool reverse;

    public void FixedUpdate()
    {
        // By default the target is hidden while a magazine is loaded and shown when none is;
        // reverse swaps this.
        if (usemag)
        {
            if (gun.Magazine != null)
            {
                if (!reverse)
                {
                    targetobj.SetActive(false);
                }
                else if (reverse)
                {
                    targetobj.SetActive(true);
                }
            }
            else if (gun.Magazine == null)
            {
                if (!reverse)
                {
                    targetobj.SetActive(true);
                }
                else if (reverse)
                {
                    targetobj.SetActive(false);
                }
            }
        }
        // By default the target is shown with the large aperture and hidden with the small one;
        // reverse swaps this.
        if (useflipper)
        {
            if (!flipper.m_isLargeAperture)
            {
                if (!reverse)
                {
                    targetobj.SetActive(false);
                }
                else if (reverse)
                {
                    targetobj.SetActive(true);
                }
            }
            else if (flipper.m_isLargeAperture)
            {
                if (!reverse)
                {
                    targetobj.SetActive(true);
                }
                else if (reverse)
                {
                    targetobj.SetActive(false);
                }
            }
        }
    }
}
