// Stand-in support for the maker's service wrappers (CaltaVoLibHandler, AdmobHandler,
// UnityVideoHandler, VungleAdsHandler, PlayGameServicesHandler, FacebookHandler, Purchaser): each
// is a persistent object made on first use, which prints what its service would do.
using System;
using UnityEngine;

public class ServiceStandIn<T> : MonoBehaviour where T : ServiceStandIn<T>, new()
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                GameObject service = new GameObject(typeof(T).Name);
                DontDestroyOnLoad(service);
                instance = service.AddComponent<T>();
            }
            return instance;
        }
    }

    /// <summary>Ad networks fill only with the internet on.</summary>
    protected static bool Online { get { return Application.internetReachability != NetworkReachability.NotReachable; } }

    protected static void Say(string line) { Console.WriteLine(line); }
}
