/*
 * Static delegate fields form a global event bus: any code can subscribe to them. Callers raise an
 * event either through the three helper methods, which skip the call when no one listens, or
 * directly with ?.Invoke, as Commands does. UserLevelEvents holds the level-up delegate apart from
 * the rest.
 */
using System;

/// <summary>
/// The game's events. Each raiser does nothing while no one listens.
/// </summary>
public static class GameEvents
{
    public static Action<MissionType> OnVehicleBought;
    public static Action<int> OnCoinBalanceChanged;
    public static Action<int> OnCashBalanceChanged;
    public static Action OnObjectiveCompleted;
    public static Action OnTimerOver;
    public static Action OnPause;
    public static Action OnResume;
    public static Action OnHitObstacle;
    public static Action<MissionDTO> OnLevelCompleted;

    public static void LevelCompleted(MissionDTO dto)
    {
        if (OnLevelCompleted != null)
            OnLevelCompleted(dto);
    }

    public static void CoinBalanceChanged(int amount)
    {
        if (OnCoinBalanceChanged != null)
            OnCoinBalanceChanged(amount);
    }

    public static void HitObstacle()
    {
        if (OnHitObstacle != null)
            OnHitObstacle();
    }
}

public static class UserLevelEvents
{
    public static Action<int> OnLevelUp;
}
