/*
 * Lets a drop target pass a dropped card's data on to another object. ReceiveDataObject sends the
 * data as a Unity message, and GetDropTarget supplies a fixed snap position. The target, message
 * name, return value and drop position come from the editor or from the setters.
 */
using UnityEngine;

/// <summary>
/// Implementation of IReceiveDataObject data forwarder that forwards a selected item to a specific object.
/// </summary>
public class CardDataForwarder : MonoBehaviour, IReceiveDataObject
{
    [SerializeField]
    GameObject TargetObject;
    
    [SerializeField]
    string Message;
    
    [SerializeField]
    Vector3 DropPosition;
    
    [SerializeField]
    bool ReturnVal = true;
    
    /// <summary>
    /// Called to send a data object as a message to another object.
    /// </summary>
    public bool ReceiveDataObject(DorvaDex.Data.DataObject data, GameObject obj)
    {
        // Without a target or a message name nothing is sent, and the method returns false
        // whatever ReturnVal holds.
        if (TargetObject == null || string.IsNullOrEmpty(Message))
        {
            return false;
        }
        
        // Unity's SendMessage calls the named method on the components of TargetObject, passing
        // the data as its argument.
        TargetObject.SendMessage(Message, data);
        return ReturnVal;
    }
    
    /// <summary>
    /// Called by the drag and drop controller to find a target position for snapping objects.
    /// </summary>
    public Vector3? GetDropTarget(DorvaDex.Data.DataObject data)
    {
        // A plain Vector3 is wrapped here, so the result is never null and every drop gets this
        // snap point.
        return DropPosition;
    }
    
    /// <summary>
    /// This overload leaves ReturnVal as it was.
    /// </summary>
    public void SetTargetMessage(GameObject target, string message)
    {
        TargetObject = target;
        Message = message;
    }
    
    public void SetTargetMessage(GameObject target, string message, bool retVal)
    {
        TargetObject = target;
        Message = message;
        ReturnVal = retVal;
    }
    
    public void SetDropPosition(Vector3 position)
    {
        DropPosition = position;
    }
}
