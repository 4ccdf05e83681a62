/// <summary>
/// The vehicle a mission is played with. BuyEquipmentController's Vehicles follow this order from STEAMROLLER.
/// </summary>
public enum MissionType
{
    NONE,
    STEAMROLLER,
    LOADER,
    MIXER
}
