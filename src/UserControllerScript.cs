/*
 * On start, resets the player properties, loads the car's stats and copies engine torque, brake,
 * top speed and boost into the Car_Controller on this object or a parent.
 */
using UnityEngine;

public class UserControllerScript : MonoBehaviour
{
    public GameObject PlayerCar;
    RGSK.Car_Controller CC;
    public AudioClip LevelComplete;
    public AudioClip LevelFail;

    #region Car Properties
    void Start()
    {
        GameConstant.PlayerProperties.DefaultPlayerProperties();
        GameConstant.PlayerCarProperties.GetCarProperites();
        CC = GetComponentInParent<RGSK.Car_Controller>();
        // GetComponentInParent checks this object first and then its ancestors. If neither has a
        // Car_Controller, the stats are loaded but never applied.
        if (CC != null)
        {
            Debug.Log(GameConstant.PlayerCarProperties.EngineToruqe);
            // Multiplying by 1 leaves each stat unchanged.
            CC.engineTorque = 1 * GameConstant.PlayerCarProperties.EngineToruqe;
            CC.brakeTorque = 1 * GameConstant.PlayerCarProperties.Brake;
            Debug.Log(CC.brakeTorque);
            CC.topSpeed = 1 * GameConstant.PlayerCarProperties.TopSpeed;
            CC.boost = 1 * GameConstant.PlayerCarProperties.Boost;
            Debug.Log(CC.engineTorque);
        }
    }
    #endregion


    // Update is called once per frame
    void Update()
    {
        
    }

 
}
