/*
 * Turns incoming server packets into client state changes. The constructor scans this class by
 * reflection and registers each public instance method tagged with PacketAttribute as the handler
 * for that packet id on the client's main socket. Each handler deserializes the byte payload into
 * its protocol type with Packet.Deserialize, then passes the fields to a database, a manager or
 * the Message bus, which hold the resulting state. Ids 100 and 101 form a login chain: the
 * account-login handler at once sends the player-login request, whose reply comes back as 101.
 * Most response ids here match the ids ClientSender uses for the matching request, for example 718
 * for the mini map.
 */
using UnityEngine;
using slg.protocol;
using System;

/// <summary>
/// Has no fields. Every handler writes to static or singleton owners such as DatabaseManager,
/// ConnectServerManager and GuideManager rather than to this object.
/// </summary>
public class ClientReceiver
{

    /// <summary>
    /// Registration happens in the constructor, so client.mainSocket must already exist when a
    /// ClientReceiver is built, and no handler receives packets until the constructor has returned.
    /// </summary>
    public ClientReceiver(Client client)
    {
        Register(client);
    }

    void Register(Client client)
    {
        System.Type protocolHandlerType = typeof(UnitySocket.ProtocolHandler);
        // Calling GetType() rather than naming ClientReceiver means a subclass's public instance
        // methods are scanned too. Private, protected and static methods are never registered,
        // even if they carry the attribute.
        System.Reflection.MethodInfo[] methodInfos = GetType().GetMethods(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
        for (int i = 0, max = methodInfos.Length; i < max; i++)
        {
            System.Reflection.MethodInfo methodInfo = methodInfos[i];
            // Passing false for inherit means the attribute must be on the method itself. An
            // override without its own PacketAttribute is skipped even if the base method is
            // tagged.
            PacketAttribute[] packetAttribute = methodInfo.GetCustomAttributes(typeof(PacketAttribute), false) as PacketAttribute[];
            // Untagged public methods, including inherited ones such as ToString, return an empty
            // array and are passed over.
            if (packetAttribute.Length > 0)
            {
                // Only the first attribute's id is used. CreateDelegate binds the method to this
                // instance and throws if its signature differs from UnitySocket.ProtocolHandler,
                // so each tagged method must have that delegate's shape, as the single ref byte[]
                // handlers below do.
                client.mainSocket.AddHandler(packetAttribute[0].id, (UnitySocket.ProtocolHandler)System.Delegate.CreateDelegate(protocolHandlerType, this, methodInfo));
            }
        }
    }

    [PacketAttribute(100)]
    public void UserAccountLoginResponse(ref byte[] data)
    {
        // Nothing is stored from this reply. Its playerId is used straight away to send request
        // 101, and PlayerLoginResponse handles the answer.
        UserAccountLoginResponse resp = Packet.Deserialize<UserAccountLoginResponse>(ref data);
		Client.Instance.ClientSender.PlayerLoginRequest(resp.playerId);
        // The retry state is cleared only after the follow-up request has been handed to the
        // sender.
        ConnectServerManager.Instance.ClearRetry();
    }

    [PacketAttribute(101)]
    public void PlayerLoginResponse(ref byte[] data)
    {
        // Retries are cleared before deserializing, so the retry state is reset even if a later
        // step throws.
        ConnectServerManager.Instance.ClearRetry();

        PlayerLoginResponse resp = Packet.Deserialize<PlayerLoginResponse>(ref data);
        // Stores the server session, then sets the login clock from the server time together with
        // its time-zone offset.
        DatabaseManager.PlayerDatabase.sessionId = resp.sessionId;
        DatabaseManager.SetLoginTime(resp.systime, resp.timeZoneOffset);
        // The server sends a small-map flag and the client keeps the opposite: smallMap false
        // gives isBigMap true.
        MapUtils.isBigMap = !resp.smallMap;
        if (Global.isTestSdkLogin)
        {
            // Only on the test SDK login path is the platform's role login marked complete here.
            PlatformManager.platfrom.sdkRoleLoginedComplate = true;
        }

        // The guide is initialised only when Global.isFinish is set. PlayerReloadResponse uses the
        // same check.
        if (Global.isFinish)
            GuideManager.Instance.Init();
    }

    [PacketAttribute(119)]
    public void PlatformLoginResponse(ref byte[] data)
    {
        ConnectServerManager.Instance.ClearRetry();

        // Writes the same session, clock and map-size state as PlayerLoginResponse. Unlike that
        // handler, it announces success on the Message bus and does not initialise the guide.
        PlatformLoginResponse resp = Packet.Deserialize<PlatformLoginResponse>(ref data);
        DatabaseManager.PlayerDatabase.sessionId = resp.sessionId;
        DatabaseManager.SetLoginTime(resp.systime, resp.timeZoneOffset);
        MapUtils.isBigMap = !resp.smallMap;

        // Sent after the database writes above, so listeners that read the session or time already
        // see the new values.
        Message.Instance.Send(MsgCMD.PlayerLoginSucess);

        if (Global.isUseSdk)
        {
            // The analytics event is sent only when the SDK is in use.
            PlatformManager.platfrom.TrackCoustomEvent(new object[] { "login_game_server" });
        }
    }

    [PacketAttribute(102)]
    public void PlayerReconnectResponse(ref byte[] data)
    {
        PlayerReconnectResponse resp = Packet.Deserialize<PlayerReconnectResponse>(ref data);
        // Only the state value is forwarded. ConnectServerManager decides what a successful or
        // failed reconnect means.
        ConnectServerManager.Instance.PlayerReconnectResponse(resp.state);
    }

    [PacketAttribute(104)]
    public void PlayerReloadResponse(ref byte[] data)
    {
        PlayerReloadResponse resp = Packet.Deserialize<PlayerReloadResponse>(ref data);
        // A reload refreshes only the clock. The session id and map size from the original login
        // are left as they were.
        DatabaseManager.SetLoginTime(resp.systime, resp.timeZoneOffset);
        if (Global.isFinish)
            GuideManager.Instance.Init();
    }

    [PacketAttribute(103)]
    public void PlayerHeartBeatResponse(ref byte[] data)
    {
        PlayerHeartBeatResponse resp = Packet.Deserialize<PlayerHeartBeatResponse>(ref data);
        // The heartbeat reply carries server time, which feeds the same SetSysTime as SysTimePush
        // (50125) does.
        DatabaseManager.SetSysTime(resp.systime);
    }

    [PacketAttribute(50101)]
    public void PlayerDataPush(ref byte[] data)
    {
        PlayerDataPush resp = Packet.Deserialize<PlayerDataPush>(ref data);
        // Replaces the whole player record, while the handlers below update single parts of it.
        DatabaseManager.PlayerDatabase.SetPlayer(resp.player);
    }

    [PacketAttribute(50102)]
    public void PlayerPropertyChangePush(ref byte[] data)
    {
        PlayerPropertyChangePush resp = Packet.Deserialize<PlayerPropertyChangePush>(ref data);
        // Only the changed properties arrive here, in contrast to the full record in
        // PlayerDataPush.
        DatabaseManager.PlayerDatabase.SetPropertys(resp.properties,true);
    }

    [PacketAttribute(50103)]
    public void PlayerLevelUpPush(ref byte[] data)
    {
        PlayerLevelUpPush resp = Packet.Deserialize<PlayerLevelUpPush>(ref data);
        DatabaseManager.PlayerDatabase.SetLevel(resp.level);
    }

    [PacketAttribute(50130)]
    public void PlayerIconChangePush(ref byte[] data)
    {
        PlayerIconChangePush resp = Packet.Deserialize<PlayerIconChangePush>(ref data);
        long nextIconTime = 0;

        // The icon and its nextIconTime are stored together. PlayerHeadRefresh is then broadcast
        // with the icon value attached.
        nextIconTime = resp.nextIconTime;
        DatabaseManager.PlayerDatabase.SetIcon(resp.icon, nextIconTime);
        Message.Instance.Send(MsgCMD.PlayerHeadRefresh, resp.icon);
    }

    [PacketAttribute(121)]
    public void PlayerIconUploadResponse(ref byte[] data)
    {
        PlayerIconUploadResponse resp = Packet.Deserialize<PlayerIconUploadResponse>(ref data);
        // The file name, upload address and token from the server go to HeadIconManager unchanged.
        // This is the reply to the body-less request 121.
        HeadIconManager.Instance.PlayerIconUploadResponse(resp.fileName, resp.uploadAddress, resp.token);
    }

    [PacketAttribute(132)]
    public void PlayerQueryServerResponse(ref byte[] data)
    {
        PlayerQueryServerResponse resp = Packet.Deserialize<PlayerQueryServerResponse>(ref data);
        // Forwards the server count together with the server list to ServerListDatabase. The
        // paging inputs come from PlayerQueryServerRequest.
        DatabaseManager.ServerListDatabase.PlayerQueryServerResponse(resp.serverCount, resp.servers);
    }

    [PacketAttribute(50131)]
    public void PlayerImageChangePush(ref byte[] data)
    {
        PlayerImageChangePush resp = Packet.Deserialize<PlayerImageChangePush>(ref data);
        // The image is stored before PlayerImageRefresh is sent, so any listener that reads
        // PlayerDatabase sees the new value. Unlike the icon push, the message carries no
        // argument.
        DatabaseManager.PlayerDatabase.SetImage(resp.image);
        Message.Instance.Send(MsgCMD.PlayerImageRefresh);
    }

    [PacketAttribute(50104)]
    public void PlayerProtectPush(ref byte[] data)
    {
        PlayerProtectPush resp = Packet.Deserialize<PlayerProtectPush>(ref data);
        // The whole push object is handed over, not single fields.
        DatabaseManager.PlayerDatabase.SetProtect(resp);
    }

    [PacketAttribute(50110)]
    public void PlayerReLoginPush(ref byte[] data)
    {
        // The payload is never read. Receiving this id alone triggers a forced reconnect.
        ConnectServerManager.Instance.ForceReConnect();
    }

    [PacketAttribute(50120)]
    public void PlayerCountPush(ref byte[] data)
    {
        PlayerCountPush result = Packet.Deserialize<PlayerCountPush>(ref data);
        DatabaseManager.PlayerDatabase.SetPlayerCount(result.counts);
    }

    [PacketAttribute(50125)]
    public void SysTimePush(ref byte[] data)
    {
        SysTimePush result = Packet.Deserialize<SysTimePush>(ref data);
        // The server time arrives in currTime here, while the heartbeat reply uses systime.
        DatabaseManager.SetSysTime(result.currTime);
    }

    [PacketAttribute(50127)]
    public void GuidePush(ref byte[] data)
    {
        GuidePush result = Packet.Deserialize<GuidePush>(ref data);
        // The whole push object is passed on to GuideManager.
        GuideManager.Instance.GuidePush(result);
    }

    [PacketAttribute(50132)]
    public void RedPointPush(ref byte[] data)
    {
        RedPointPush result = Packet.Deserialize<RedPointPush>(ref data);
        // Each red point is forwarded on its own, in list order. An empty list does nothing.
        for(int i = 0; i < result.pointes.Count; i++)
            TrackPointManager.Instance.RedPointInfoPush(result.pointes[i]);
    }

    [PacketAttribute(50137)]
    public void OnlineKicked(ref byte[] data)
    {
        // The payload is ignored. The kick is handled entirely by ConnectServerManager.
        ConnectServerManager.Instance.OnlineKicked();
    }

    [PacketAttribute(301)]
    public void TimerTaskSpeedUpResponse(ref byte[] data)
    {
        TimerTaskSpeedUpResponse result = Packet.Deserialize<TimerTaskSpeedUpResponse>(ref data);
        // Both timer-task replies pass the whole result object to TimerTaskManager.
        TimerTaskManager.Instance.TimerTaskSpeedUpResponse(result);
    }

    [PacketAttribute(303)]
    public void TimerTaskCancelResponse(ref byte[] data)
    {
        TimerTaskCancelResponse result = Packet.Deserialize<TimerTaskCancelResponse>(ref data);
        TimerTaskManager.Instance.TimerTaskCancelResponse(result);
    }

    [PacketAttribute(50300)]
    public void TimerTaskListPush(ref byte[] data)
    {
        TimerTaskListPush result = Packet.Deserialize<TimerTaskListPush>(ref data);
        // The full task list from the push is added in one call.
        TimerTaskManager.Instance.AddTimerTask(result.timerTasks);
    }

    [PacketAttribute(50302)]
    public void TimerTaskCompletePush(ref byte[] data)
    {
        TimerTaskCompletePush result = Packet.Deserialize<TimerTaskCompletePush>(ref data);
        // A completed task is named by its id together with its target.
        TimerTaskManager.Instance.CompleteTimerTask(result.timerTaskId, result.target);
    }

    [PacketAttribute(201)]
    public void BuildingBuildResponse(ref byte[] data)
    {
        BuildingBuildResponse result = Packet.Deserialize<BuildingBuildResponse>(ref data);
        // The quick flag returned here mirrors the isQuick argument sent by BuildingBuildRequest.
        // The upgrade reply below has the same shape.
        DatabaseManager.BuildingDatabase.BuildingBuildResponse(result.buildingId, result.quick);
    }

    [PacketAttribute(202)]
    public void BuildingUpgradeResponse(ref byte[] data)
    {
        BuildingUpgradeResponse result = Packet.Deserialize<BuildingUpgradeResponse>(ref data);
        DatabaseManager.BuildingDatabase.BuildingUpgradeResponse(result.buildingId, result.quick);
    }

    [PacketAttribute(203)]
    public void BuildingRemoveResponse(ref byte[] data)
    {
        BuildingRemoveResponse result = Packet.Deserialize<BuildingRemoveResponse>(ref data);
        // A removal is applied to two stores: the building list and the resource-building list.
        // Without the second call, a removed resource building would stay in BuildingResDatabase.
        DatabaseManager.BuildingDatabase.BuildingRemoveResponse(result.buildingId);
        DatabaseManager.BuildingResDatabase.RemoveResBuilding(result.buildingId);
    }

    [PacketAttribute(204)]
    public void BuildingSwapResponse(ref byte[] data)
    {
        BuildingSwapResponse result = Packet.Deserialize<BuildingSwapResponse>(ref data);
        // The whole swap result is handed over, so the database can read both buildings from it.
        DatabaseManager.BuildingDatabase.BuildingSwapResponse(result);
    }

    /// <summary>
    /// 建筑排队队列推送
    /// </summary>
    /// <param name="data"></param>
    [PacketAttribute(50200)]
    public void BuildingQueuePush(ref byte[] data)
    {
        BuildingQueuePush result = Packet.Deserialize<BuildingQueuePush>(ref data);
        // The queues from each push are passed to SetQueues as one list.
        DatabaseManager.BuildQueueDatabase.SetQueues(result.buildingQueues);
    }

    [PacketAttribute(50201)]
    public void BuildingListPush(ref byte[] data)
    {
        BuildingListPush result = Packet.Deserialize<BuildingListPush>(ref data);
        DatabaseManager.BuildingDatabase.SetBuildings(result.buildings);
    }

    [PacketAttribute(50202)]
    public void BuildingRemovePush(ref byte[] data)
    {
        BuildingRemovePush result = Packet.Deserialize<BuildingRemovePush>(ref data);
        // This server-pushed removal touches only BuildingDatabase, unlike BuildingRemoveResponse.
        DatabaseManager.BuildingDatabase.BuildingRemovePush(result.buildingId);
    }
    [PacketAttribute(50204)]
    public void BuildingCompletePush(ref byte[] data)
    {
        BuildingCompletePush result = Packet.Deserialize<BuildingCompletePush>(ref data);
        // The completed building is passed together with the completion type.
        DatabaseManager.BuildingDatabase.BuildingCompletePush(result.building, result.type);
    }

    [PacketAttribute(50203)]
    public void UnlockedAreaPush(ref byte[] data)
    {
        UnlockedAreaPush result = Packet.Deserialize<UnlockedAreaPush>(ref data);
        DatabaseManager.GridUnlockDatabase.SetUnlockArea(result.areaId);
    }

    [PacketAttribute(401)]
    public void ResourceBuildingReapResponse(ref byte[] data)
    {
        ResourceBuildingReapResponse result = Packet.Deserialize<ResourceBuildingReapResponse>(ref data);
        // The whole reap result is passed on, while the speed-up reply below sends only the
        // building id.
        DatabaseManager.BuildingResDatabase.ResourceBuildingReapResponse(result);
    }

    [PacketAttribute(402)]
    public void ResourceBuildingSpeedUpResponse(ref byte[] data)
    {
        ResourceBuildingSpeedUpResponse result = Packet.Deserialize<ResourceBuildingSpeedUpResponse>(ref data);
        DatabaseManager.BuildingResDatabase.ResourceBuildingSpeedUpResponse(result.buildingId);
    }

    [PacketAttribute(50401)]
    public void ResourceBuildingListPush(ref byte[] data)
    {
        ResourceBuildingListPush result = Packet.Deserialize<ResourceBuildingListPush>(ref data);
        DatabaseManager.BuildingResDatabase.SetResBuilding(result.resourceBuildings);
    }

    [PacketAttribute(50701)]
    public void MapGridListPush(ref byte[] data)
    {
        MapGridListPush result = Packet.Deserialize<MapGridListPush>(ref data);
        // One push carries both the map grids and the shot points, which are stored one after the
        // other.
        DatabaseManager.MapDatabase.SetMapData(result.mapGrids);
        DatabaseManager.MapDatabase.SetNuclearsiloPoint(result.shotPoints);
    }
    [PacketAttribute(50702)]
    public void MapGridRemovePush(ref byte[] data)
    {
        MapGridRemovePush result = Packet.Deserialize<MapGridRemovePush>(ref data);
        // A removal is located by the x and y of the position.
        DatabaseManager.MapDatabase.RemoveMapData(result.position.x, result.position.y, true);
    }
    [PacketAttribute(50707)]
    public void MapShotPointRemovePush(ref byte[] data)
    {
        MapShotPointRemovePush result = Packet.Deserialize<MapShotPointRemovePush>(ref data);
        DatabaseManager.MapDatabase.MapShotPointRemove(result.id);
    }

    [PacketAttribute(704)]
    public void MapPlayerMigrateResponse(ref byte[] data)
    {
        MapPlayerMigrateResponse result = Packet.Deserialize<MapPlayerMigrateResponse>(ref data);
        // The city is moved to the target position returned by the server.
        DatabaseManager.MapDatabase.MoveCity(result.target);
    }

    [PacketAttribute(50129)]
    public void PlayerExilePush(ref byte[] data)
    {
        // The payload is ignored. Exile is applied to the map state with no data from the packet.
        DatabaseManager.MapDatabase.Exile();
    }

    [PacketAttribute(113)]
    public void FindNewPositionResponse(ref byte[] data)
    {
        FindNewPositionResponse result = Packet.Deserialize<FindNewPositionResponse>(ref data);
        // All UI is hidden before MainView is shown, so the new view is not hidden as well, and
        // only then does the jump to the returned map position run.
        UIManager.Instance.HideAll();
        UIManager.Instance.ShowLua("MainView");
        JumpManager.Instance.Jump(JumpType.MapPos, result.position.x, result.position.y);
    }

    [PacketAttribute(141)]
    public void PlayerTakeLevelRewardResponse(ref byte[] data)
    {
        PlayerTakeLevelRewardResponse result = Packet.Deserialize<PlayerTakeLevelRewardResponse>(ref data);
        DatabaseManager.PlayerDatabase.PlayerTakeLevelRewardResponse(result);
    }

    [PacketAttribute(718)]
    public void MiniMapResponse(ref byte[] data)
    {
        MiniMapResponse result = Packet.Deserialize<MiniMapResponse>(ref data);
        // The mini-map data is not stored. Both lists go straight out on the Message bus.
        Message.Instance.Send(MsgCMD.MiniMapData, result.maps, result.smimOccupyInfo);
    }

    #region 行军

    [PacketAttribute(601)]
    public void MarchStartResponse(ref byte[] data)
    {
        MarchStartResponse result = Packet.Deserialize<MarchStartResponse>(ref data);
        // March start, speed-up and recall replies each carry only the march id.
        DatabaseManager.MarchDatabase.MarchStartResponse(result.marchId);
    }

    [PacketAttribute(602)]
    public void MarchSpeedUpResponse(ref byte[] data)
    {
        MarchSpeedUpResponse result = Packet.Deserialize<MarchSpeedUpResponse>(ref data);
        DatabaseManager.MarchDatabase.MarchSpeedUpResponse(result.marchId);
    }

    [PacketAttribute(603)]
    public void MarchRecallResponse(ref byte[] data)
    {
        MarchRecallResponse result = Packet.Deserialize<MarchRecallResponse>(ref data);
        DatabaseManager.MarchDatabase.MarchRecallResponse(result.marchId);
    }

    [PacketAttribute(50601)]
    public void MarchInfoPush(ref byte[] data)
    {
        MarchInfoPush result = Packet.Deserialize<MarchInfoPush>(ref data);
        // A push can carry several march infos in one list.
        DatabaseManager.MarchDatabase.MarchInfoPush(result.infos);
    }

    [PacketAttribute(50607)]
    public void MarchRemovePush(ref byte[] data)
    {
        MarchRemovePush result = Packet.Deserialize<MarchRemovePush>(ref data);
        // A march is removed by id alone.
        DatabaseManager.MarchDatabase.RemoveMarch(result.marchId);
    }

    [PacketAttribute(50602)]
    public void MarchResultPush(ref byte[] data)
    {
        MarchResultPush result = Packet.Deserialize<MarchResultPush>(ref data);
    }

    [PacketAttribute(50603)]
    public void MarchTimerPush(ref byte[] data)
    {
        MarchTimerPush result = Packet.Deserialize<MarchTimerPush>(ref data);
        // Sets the timer of one march, named by its id.
        DatabaseManager.MarchDatabase.SetMarchTimer(result.marchId, result.timer);
    }

    [PacketAttribute(50620)]
    public void MarchEventPush(ref byte[] data)
    {
        MarchEventPush result = Packet.Deserialize<MarchEventPush>(ref data);
        // The @ prefix lets the protocol field named event be used even though event is a C#
        // keyword.
        DatabaseManager.MarchDatabase.MarchEventPush(result.marchId, result.@event);
    }

    #endregion

    [PacketAttribute(901)]
    public void AddAmmunitionResponse(ref byte[] data)
    {
        AddAmmunitionResponse result = Packet.Deserialize<AddAmmunitionResponse>(ref data);
        DatabaseManager.TowerDatabase.AddAmmunitionResponse(result.bid);
    }

    [PacketAttribute(50901)]
    public void TowerPush(ref byte[] data)
    {
        TowerPush result = Packet.Deserialize<TowerPush>(ref data);
        DatabaseManager.TowerDatabase.TowerPush(result.towers);
    }

    [PacketAttribute(50801)]
    public void ItemChangePush(ref byte[] data)
    {
        ItemChangePush result = Packet.Deserialize<ItemChangePush>(ref data);
        // The changed items are forwarded with the isLogin flag from the same packet.
        DatabaseManager.ItemDatabase.ItemChangePush(result.items,result.isLogin);
    }

    [PacketAttribute(801)]
    public void ItemsUseResponse(ref byte[] data)
    {
        ItemsUseResponse result = Packet.Deserialize<ItemsUseResponse>(ref data);
        // The used item and the box contents it produced are forwarded together.
        DatabaseManager.ItemDatabase.ItemsUseResponse(result.item, result.boxItems);
    }


    [PacketAttribute(2501)]
    public void BattleStartResponse(ref byte[] data)
    {
        BattleStartResponse result = Packet.Deserialize<BattleStartResponse>(ref data);
        // Id 2501 is the one TestBattleStartRequest sends, so the reply goes to the test handler
        // in BattleDatabase.
        DatabaseManager.BattleDatabase.TestBattleStartResponse(result.battleStart);
    }

    [PacketAttribute(3303)]
    public void WarSceneEnterResponse(ref byte[] data)
    {
        WarSceneEnterResponse result = Packet.Deserialize<WarSceneEnterResponse>(ref data);
        // The whole reply is passed on. 3303 is also the id of WarSceneEnterRequest.
        DatabaseManager.AllianceWarDatabase.WarSceneEnterResponse(result);
    }

    [PacketAttribute(53304)]
    public void WarDeletedPush(ref byte[] data)
    {
        WarDeletedPush result = Packet.Deserialize<WarDeletedPush>(ref data);
        DatabaseManager.AllianceWarDatabase.WarDeletedPush(result);
    }

    [PacketAttribute(1101)]
    public void AllianceBuildInfoAck(ref byte[] data)
    {
        // The alliance, mail and depot messages use types from the Dragon namespace, unlike the
        // slg.protocol types above.
        Dragon.AllianceBuildInfoAck result = Packet.Deserialize<Dragon.AllianceBuildInfoAck>(ref data);
        DatabaseManager.AllianceBuildDatabase.AllianceBuildInfoAck(result);
    }

    [PacketAttribute(1111)]
    public void AskUserAllianceDepotRes(ref byte[] data)
    {
        Dragon.AskUserAllianceDepotRes result = Packet.Deserialize<Dragon.AskUserAllianceDepotRes>(ref data);
        DatabaseManager.AllianceBuildDatabase.AskUserAllianceDepotRes(result);
    }

    [PacketAttribute(1112)]
    public void TakeAllianceDepotDailyRes(ref byte[] data)
    {
        // This reply is deserialized as a plain Dragon.ResourceData and passed to
        // DrawWarehouseInterest.
        Dragon.ResourceData result = Packet.Deserialize<Dragon.ResourceData>(ref data);
        DatabaseManager.AllianceBuildDatabase.DrawWarehouseInterest(result);
    }

    [PacketAttribute(1001)]
    public void UserMailListRes(ref byte[] data)
    {
        Dragon.UserMailListRes result = Packet.Deserialize<Dragon.UserMailListRes>(ref data);
        // The mail list from the reply is stored as system information.
        DatabaseManager.InformationDatabase.SetSystemInfo(result.list);
    }

    [PacketAttribute(3306)]
    public void WarSendMarchResponse(ref byte[] data)
    {
        WarSendMarchResponse result = Packet.Deserialize<WarSendMarchResponse>(ref data);
        // Only the march id from the war-scene reply is forwarded.
        DatabaseManager.AllianceWarDatabase.WarSendMarchResponse(result.marchId);
    }
}
