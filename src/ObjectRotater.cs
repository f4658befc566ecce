/*
 * Extends the sight flipper's interaction so that, after the base handler runs, every object in
 * disableOnFlip is shown when the large-aperture flag is set and hidden otherwise.
 */
using FistVR;
using UnityEngine;

public class ObjectRotater : AR15HandleSightFlipper
{
    public GameObject[] disableOnFlip;

    public override void SimpleInteraction(FVRViveHand hand)
    {
        base.SimpleInteraction(hand);
        if (m_isLargeAperture)
        {
            foreach (GameObject gameObjectToDisable in disableOnFlip)
            {
                gameObjectToDisable.SetActive(true);
            }
        }
        else
        {
            foreach (GameObject gameObjectToDisable in disableOnFlip)
            {
                gameObjectToDisable.SetActive(false);
            }
        }
    }

}
