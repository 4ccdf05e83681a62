/*
 * Shows one entry of Vehicles at a time, and ShowPrev and ShowNext step through them, hiding the
 * entry being left. Vehicles[i] is paired with the MissionType whose value is i+1. When that
 * type's PlayerPrefs flag is 1, ShowVehicle hides every child under the entry's first child, and a
 * purchase event runs this check again.
 */
using UnityEngine;
using System;

public class BuyEquipmentController : MonoBehaviour
{
    public GameObject[] Vehicles;
    private int _currentIndex;
    
    void Start()
    {
        ShowVehicle();
    }
    
    private void OnEnable()
    {
        GameEvents.OnVehicleBought += Bought;
    }
    
    private void OnDisable()
    {
        GameEvents.OnVehicleBought -= Bought;
    }
    
    void ShowVehicle()
    {
        Vehicles[_currentIndex].SetActive(true);
        if(PlayerPrefs.GetInt("Vehicle"+Enum.GetName(typeof(MissionType), _currentIndex+1), 0) == 1)
        {
            Transform child = Vehicles[_currentIndex].transform.GetChild(0);
            for (int i = 0; i<child.childCount; i++)
            {
                child.GetChild(i).gameObject.SetActive(false);
            }
        }
    }
    
    void Bought(MissionType type)
    {
        ShowVehicle();
    }
    
    /// <summary>
    /// Decrements first and undoes the step below zero, so at index 0 nothing changes.
    /// </summary>
    public void ShowPrev()
    {
        _currentIndex--;
        if(_currentIndex>=0)
        {
            Vehicles[_currentIndex+1].SetActive(false);
            ShowVehicle();        
        }
        else
        {
            _currentIndex++;
        }
    }
    
    public void ShowNext()
    {
        _currentIndex++;
        if(_currentIndex<Vehicles.Length)
        {
            Vehicles[_currentIndex-1].SetActive(false);
            ShowVehicle();        
        }
        else
        {
            _currentIndex--;
        }
    }
}
