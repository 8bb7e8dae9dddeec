/// <summary>
/// Names that other code passes to MasterAudio. The first five name MasterAudio custom events, the
/// kind AudioManager fires through FireCustomEvent; the rest are sound group names passed to its
/// play calls. Some fields share a group: levelSelect and gateOpen, uiHighlightChange and
/// patrolEnemyChangeDirection, and enemySpawn and triggerEnemy each play the same sound. The fields
/// are static but not readonly, so any code can reassign a name at runtime.
/// </summary>
public static class SoundEvents
{
    // DarkTonicEvents
    public static string fingerReleasedEvent = "FingerReleased";
    public static string fingerPressedEvent = "FingerPressed";
    public static string levelFinishedEvent = "LevelFinished";
    public static string deathEvent = "Death";
    public static string levelSelectionEvent = "LevelSelection";

    // new sound names
    public static string collected = "sfx_points_collect_0";
    public static string death = "sfx_player_death_00";
    public static string levelSelect = "sfx_ui_level_select_00";
    public static string bounceHit = "sfx_enemy_bounce_hit_00";
    public static string turretShoot = "sfx_enemy_turret_shoot_00";
    public static string trapShoot = "sfx_enemy_trap_turret_shoot_00";
    public static string enemySpawn = "sfx_enemy_spawn_00";
    public static string enemyAlarm = "sfx_enemy_alarm_00";
    public static string collectDot = "sfx_dot_collect_00";
    public static string collectableAppear = "sfx_points_collectable_appear_00";
    public static string gateAppear = "sfx_gate_appear_00";
    public static string gateOpen = "sfx_ui_level_select_00";
    public static string gateTouch = "sfx_gate_touch_00";
    public static string uiZoomIn = "sfx_ui_zoom_in_00";
    public static string uiZoomOut = "sfx_ui_zoom_out_00";
    public static string uiHighlightChange = "sfx_enemy_change_direction_00";
    public static string uiTouchStart = "sfx_ui_icon_touch_start_00";
    public static string uiTouchEnd = "sfx_ui_icon_touch_end_00";
    public static string uiGearRotateUp = "sfx_ui_gear_icon_rotate_up_00";
    public static string uiGearRotateDown = "sfx_ui_gear_icon_rotate_down_00";
    public static string gateTransition = "sfx_gate_transition_00";
    public static string newHighScore = "sfx_ui_new_high_score_00";
    public static string winPointComplete = "sfx_points_win_point_complete_00";
    public static string patrolEnemyChangeDirection = "sfx_enemy_change_direction_00";
    public static string witchWakeUp = "sfx_enemy_witch_wake_00";
    public static string witchFullyWakeUp = "sfx_enemy_witch_fully_wake_00";
    public static string witchAttack = "sfx_enemy_witch_attack_00";
    public static string triggerEnemy = "sfx_enemy_spawn_00";
    public static string bombExplode = "sfx_enemy_bomb_explode_00";
    public static string startAreaPing = "sfx_ui_ping_00";
    public static string restartButton = "sfx_ui_restart_button_00";
    public static string levelSelectionButton = "sfx_ui_exit_level_00";
    public static string dotCollision = "sfx_dot_collision_00";
    public static string playerCollision = "sfx_player_collision_00";
    public static string startPauseRamp = "sfx_player_ramp_00";
    public static string dotApproach = "sfx_dot_approach_00";
    public static string levelIconUnlocked = "sfx_level_icon_unlocked_00";
    public static string purchase = "sfx_purchase_00";
    public static string switchActivated = "sfx_player_trigger_00";
    public static string dotsExpel = "sfx_dot_result_expel_00";
    public static string dotBuildUp = "sfx_dot_build_up_00";
    public static string enemyDeath = "sfx_enemy_death_00";
    public static string enemyDeathBoss = "sfx_boss_death_00";
    public static string patrolFollowEnemyStartsChasing = "sfx_enemy_follow_activate_00";
    public static string goldDotAppear = "sfx_dot_gold_appear_00";
    public static string goldDotPickup = "sfx_dot_gold_pickup_00";
    public static string speedDotDisappear = "sfx_dot_speed_disappear_00";
    public static string babiesPlay = "sfx_babies_play_00";
    public static string babiesScattering = "sfx_babies_scatter_00";
    public static string switchEntered = "sfx_player_enter_00";
    public static string switchExited = "sfx_player_exit_00";
    public static string unlockLevelFail = "sfx_ui_unlock_fail_00";
    public static string unlockLevelFailDots = "sfx_ui_unlock_fail_dots_00";
    public static string laserShot = "sfx_laser_shot_00";
    public static string chargeEnemyStart = "sfx_charge_start_00";
    public static string bossHorn = "sfx_boss_horn_00";
    public static string fullPoints = "sfx_ui_full_points_00";
    public static string individualDotPurchase = "sfx_ui_dot_purchase_00";
    public static string carHonk = "sfx_enemy_car_honk_single_00";
    public static string hoverSuccess = "sfx_player_trigger_hover_success_00";
    public static string audioToggle = "sfx_ui_audio_toggle_00";
}
