/*
 * Makes the first controller to start the static instance; DestroyBanner destroys whatever banner
 * is assigned.
 */
using UnityEngine;

public class AdsController : MonoBehaviour
{
    public static AdsController instance;

    public GameObject banner;

    void Start()
    {
        MakeInstance();
    }

    void MakeInstance()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void DestroyBanner()
    {
        Destroy(banner);
    }
}
