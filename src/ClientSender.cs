/*
 * Builds outgoing protocol messages: each method fills a request object from its arguments, wraps
 * it in a Packet with a fixed id and passes it to Client.Send. Requests that carry no fields are
 * sent with a null body, though some Dragon requests are sent as new empty objects instead. A
 * group of calls pass false as Send's second argument, including reconnect, reload, heartbeat, map
 * query, enter and exit, and war scene enter and exit. The rest use the one-argument form. Replies
 * handled by ClientReceiver use the same id as the request, so a shared id has to change on both
 * sides together.
 */
using UnityEngine;
using System.Collections.Generic;
using slg.protocol;

public class ClientSender
{
    private Client client;
    private ClientReceiver receiver;

    /// <summary>
    /// Both references are stored as given with no checks, so a null client fails on the first
    /// send.
    /// </summary>
    public ClientSender(Client client, ClientReceiver receiver)
    {
        this.client = client;
        this.receiver = receiver;
    }

    public void UserAccountLoginRequest(string puid)
    {
        UserAccountLoginRequest req = new UserAccountLoginRequest();
        // The account login always names the platform "test". The token-based path is
        // PlatformLoginRequest.
        req.platform = "test";
        req.puid = puid;
        // ClientReceiver answers id 100 by sending PlayerLoginRequest with the returned player id.
        client.Send(new Packet(100, req));
    }

    public void PlayerLoginRequest(ulong playerId)
    {
        PlayerLoginRequest req = new PlayerLoginRequest();
        req.playerId = playerId;
        // userInfo is read from ConnectServerManager at send time, so it must already be filled.
        // The same holds for PlatformLoginRequest.
        req.userInfo = ConnectServerManager.Instance.userInfo;
        client.Send(new Packet(101, req));
    }

    public void PlatformLoginRequest(string token)
    {
        PlatformLoginRequest req = new PlatformLoginRequest();
        req.token = token;
        req.userInfo = ConnectServerManager.Instance.userInfo;
        client.Send(new Packet(119, req));
    }

    public void PlayerReconnectRequest(long playerId, ulong sessionId, int lastPushId)
    {
        PlayerReconnectRequest req = new PlayerReconnectRequest();
        req.playerId = playerId;
        req.sessionId = sessionId;
        // The reconnect also carries the session id and lastPushId, and it is sent with false as
        // Send's second argument.
        req.lastPushId = lastPushId;
        client.Send(new Packet(102, req), false);
    }

    public void PlayerReloadRequest()
    {
        // A reload carries no fields, so the packet body is null.
        client.Send(new Packet(104, null), false);
    }

    public void SetLanguageRequest(string language)
    {
        SetLanguageRequest req = new SetLanguageRequest();
        req.language = language;
        client.Send(new Packet(120, req));
    }

    public void PlayerIconUploadRequest()
    {
        client.Send(new Packet(121, null));
    }

    /// <summary>
    /// 进入游戏时间点打印请求
    /// </summary>
    /// <param name="id">打印时间点id</param>
    /// <param name="delay">打印时间点耗时</param>
    public void PlayerEnterGameDelayRequest(int id, float delay)
    {
        PlayerEnterGameDelayRequest req = new PlayerEnterGameDelayRequest();
        req.delay = delay;
        req.id = id;
        // The timing report goes out with the false flag like the other background requests.
        client.Send(new Packet(131, req), false);
    }

    public void PlayerHeartBeatRequest()
    {
        // The heartbeat has no body. Its reply updates the client clock in ClientReceiver.
        client.Send(new Packet(103, null), false);
    }

    public void TimerTaskSpeedUpRequest(long timerTaskId, TimerTaskSpeedUpType type, ItemDTO item)
    {
        TimerTaskSpeedUpRequest req = new TimerTaskSpeedUpRequest();
        req.timerTaskId = timerTaskId;
        req.type = type;
        // The speed-up type and an ItemDTO are sent together. The method does not check whether
        // the item suits the chosen type.
        req.item = item;
        client.Send(new Packet(301, req));
    }

    public void TimerTaskCancelRequest(int timerTaskId)
    {
        TimerTaskCancelRequest req = new TimerTaskCancelRequest();
        req.timerTaskId = timerTaskId;
        client.Send(new Packet(303, req));
    }

    public void BuildingBuildRequest(int bType, int gridId, bool oper, bool isQuick)
    {
        BuildingBuildRequest req = new BuildingBuildRequest();
        req.buildingType = bType;
        req.gridId = gridId;
        // oper and quick are passed through as they are. quick comes back in
        // BuildingBuildResponse.
        req.oper = oper;
        req.quick = isQuick;
        client.Send(new Packet(201, req));
    }

    public void BuildingUpgradeRequest(int bid, bool oper, bool isQuick)
    {
        BuildingUpgradeRequest req = new BuildingUpgradeRequest();
        req.buildingId = bid;
        req.oper = oper;
        req.quick = isQuick;
        client.Send(new Packet(202, req));
    }

    public void BuildingRemoveRequest(int bid)
    {
        BuildingRemoveRequest req = new BuildingRemoveRequest();
        req.buildingId = bid;
        client.Send(new Packet(203, req));
    }

    public void BuildingSwapRequest(int form, int to)
    {
        BuildingSwapRequest req = new BuildingSwapRequest();
        // The parameter named form supplies the source building and to supplies the target.
        req.buildingIdFrom = form;
        req.buildingIdTo = to;
        client.Send(new Packet(204, req));
    }

    public void UnlockAreaRequest(int areaId)
    {
        UnlockAreaRequest req = new UnlockAreaRequest();
        req.areaId = areaId;
        // No handler for a 205 reply appears in ClientReceiver. Unlocked areas arrive through
        // UnlockedAreaPush (50203).
        client.Send(new Packet(205, req));
    }

    /// <summary>
    /// 收取资源
    /// </summary>
    public void ResourceBuildingReapRequest(int buildingId)
    {
        ResourceBuildingReapRequest req = new ResourceBuildingReapRequest();
        req.buildingId = buildingId;
        client.Send(new Packet(401, req));
    }

    public void ResourceBuildingSpeedUpRequest(int buildingId, bool useDiamond, int itemId)
    {
        ResourceBuildingSpeedUpRequest req = new ResourceBuildingSpeedUpRequest();
        req.buildingId = buildingId;
        req.useDiamond = useDiamond;
        // useDiamond and itemId are sent together, and nothing here checks which one applies.
        req.itemId = itemId;
        client.Send(new Packet(402, req));
    }

    public void MapQueryRequest(PositionDTO start, PositionDTO end, PositionDTO center)
    {
        MapQueryRequest req = new MapQueryRequest();
        req.start = start;
        req.end = end;
        req.center = center;
        // The query sends start, end and center positions, all passed through as the caller built
        // them.
        client.Send(new Packet(701, req), false);
    }

    public void MapExitRequest()
    {
        client.Send(new Packet(702, null), false);
    }

    public void MapEnterRequest()
    {
        client.Send(new Packet(703, null), false);
    }

    public void MapPlayerMigrateRequest(int x, int y, bool useItem)
    {
        MapPlayerMigrateRequest req = new MapPlayerMigrateRequest();
        // The target is built from x and y. ClientReceiver moves the city to the target returned
        // in the 704 reply.
        req.target = new PositionDTO { x = x, y = y };
        req.useItem = useItem;
        client.Send(new Packet(704, req));
    }

    public void FindNewPositionRequest()
    {
        client.Send(new Packet(113, null));
    }

    public void MarchStartRequest(int posX, int posY, long objId, List<FormationDTO> soldiers, MarchType type, int massTime)
    {
        MarchStartRequest req = new MarchStartRequest();
        req.position = new PositionDTO { x = posX, y = posY };
        req.objId = objId;
        // With null soldiers nothing is added, and the request goes out with whatever formations
        // list a new request starts with.
        if (soldiers != null) req.formations.AddRange(soldiers);
        req.type = type;
        req.massTime = massTime;
        client.Send(new Packet(601, req));
    }

    public void MarchSpeedUpRequest(long marchId)
    {
        MarchSpeedUpRequest req = new MarchSpeedUpRequest();
        req.marchId = marchId;
        client.Send(new Packet(602, req));
    }

    public void MarchRecallRequest(long marchId)
    {
        MarchRecallRequest req = new MarchRecallRequest();
        req.marchId = marchId;
        client.Send(new Packet(603, req));
    }

    public void TestBattleStartRequest(BattleStartRequest req)
    {
        // Sends the same BattleStartRequest type as BattleStartRequest below, but under id 2501,
        // which ClientReceiver routes to the test battle handler. The other method uses 2502.
        client.Send(new Packet(2501, req));
    }

    public void ExpeditionFightStartRequest(ExpeditionFightStartRequest req)
    {
        client.Send(new Packet(2902, req));
    }

    // 防守
    public void AddAmmunitionRequest(int bid,int oper,bool isAll)
    {
        AddAmmunitionRequest req = new AddAmmunitionRequest();
        req.bid = bid;
        req.oper = oper;
        // isAll maps to type 2 and anything else to 1, so a true argument sends 2 and false sends
        // 1.
        req.type = isAll ? 2 : 1;
        client.Send(new Packet(901, req));
    }

    #region item

    public void ItemsUseRequest(ItemDTO item)
    {
        ItemsUseRequest req = new ItemsUseRequest();
        req.item = item;
        client.Send(new Packet(801, req));
    }

    #endregion

    public void WarSceneEnterRequest()
    {
        client.Send(new Packet(3303, null), false);
    }

    public void WarSceneExitRequest()
    {
        client.Send(new Packet(3304, null), false);
    }

    public void SetGuideRequest(int id)
    {
        SetGuideRequest req = new SetGuideRequest();
        req.id = id;
        client.Send(new Packet(110, req), false);
    }

    public void JumpGuide()
    {
        client.Send(new Packet(111, null));
    }

    public void MiniMapInfoReq()
    {
        // The mini-map request has no body. Its reply (718) is broadcast by ClientReceiver rather
        // than stored.
        Packet packet = new Packet(718, null);
        client.Send(packet);
    }

    public void PlayerQueryServerRequest(int startServerId, int count)
    {
        PlayerQueryServerRequest req = new PlayerQueryServerRequest();
        req.startServerId = startServerId;
        req.count = count;
        // Asks for count servers starting at startServerId.
        Packet packet = new Packet(132, req);
        client.Send(packet);
    }

    public void ActivityMonsterSummonRequest(int x, int y, int itemId, int count)
    {
        ActivityMonsterSummonRequest req = new ActivityMonsterSummonRequest();
        req.position = new PositionDTO { x = x, y = y };
        // The summon position and the item used for it are each wrapped in their DTOs.
        req.item = new ItemDTO { itemId = itemId, count = count };
        client.Send(new Packet(2612, req), false);
    }

    // 城堡怪物(PVE)战斗，请求由PVEDatabase组好
    public void BattleStartRequest(BattleStartRequest req)
    {
        client.Send(new Packet(2502, req));
    }

    public void BattleEndRequest(BattleEndRequest req)
    {
        client.Send(new Packet(2503, req));
    }

    public void MigrateMoveCityReq(int zoneId, int type, int x, int y)
    {
        Dragon.MigrateMoveCityReq req = new Dragon.MigrateMoveCityReq();
        req.iZoneID = zoneId;
        req.iType = type;
        req.iX = x;
        req.iY = y;
        // The Dragon request uses its own field names, so each argument is copied across one by
        // one.
        client.Send(new Packet(705, req));
    }

    #region mail

    public void UserMailListReq()
    {
        // Unlike the null-body requests above, this one sends a new empty Dragon.UserMailListReq.
        client.Send(new Packet(1001, new Dragon.UserMailListReq()));
    }

    public void UserReadMailReq(string id)
    {
        Dragon.UserReadMailReq req = new Dragon.UserReadMailReq();
        req.sMailID = id;
        client.Send(new Packet(1002, req), false);
    }

    public void UserDelMailReq(string id)
    {
        Dragon.UserDelMailReq req = new Dragon.UserDelMailReq();
        // The request holds a list of mail ids, but each call adds exactly one. Deleting several
        // mails takes several calls.
        req.sMailID.Add(id);
        client.Send(new Packet(1003, req));
    }

    public void UserGiveMailRewardReq(string id)
    {
        Dragon.UserGiveMailRewardReq req = new Dragon.UserGiveMailRewardReq();
        req.sMailID.Add(id);
        client.Send(new Packet(1004, req));
    }

    public void HospDeadMsgReq()
    {
        client.Send(new Packet(1005, new Dragon.HospDeadMsgReq()));
    }

    public void ReadHospDeadMsgReq(string id)
    {
        Dragon.ReadHospDeadMsgReq req = new Dragon.ReadHospDeadMsgReq();
        req.id = id;
        // Marking a message read goes out with the false flag, while deleting it below uses the
        // default.
        client.Send(new Packet(1006, req), false);
    }

    public void DelHospDeadMsgReq(string id)
    {
        Dragon.DelHospDeadMsgReq req = new Dragon.DelHospDeadMsgReq();
        req.id = id;
        client.Send(new Packet(1007, req));
    }

    #endregion

    #region alliance build

    public void AllianceBuildInfoReq(byte[] sBuildKey)
    {
        Dragon.AllianceBuildInfoReq req = new Dragon.AllianceBuildInfoReq();
        // The key array is assigned by reference, so the caller should not change it before the
        // send.
        req.sBuildKey = sBuildKey;
        client.Send(new Packet(1101, req));
    }

    public void AllianceBuildUpgradeReq(byte[] sBuildKey)
    {
        Dragon.AllianceBuildUpgradeReq req = new Dragon.AllianceBuildUpgradeReq();
        req.sBuildKey = sBuildKey;
        client.Send(new Packet(1102, req));
    }

    public void AllianceBuildDelReq(byte[] sBuildKey)
    {
        Dragon.AllianceBuildDelReq req = new Dragon.AllianceBuildDelReq();
        req.sBuildKey = sBuildKey;
        client.Send(new Packet(1103, req));
    }

    public void AskUserAllianceDepotReq()
    {
        // The depot query and the daily take both send new empty Dragon requests. Their replies
        // come back under 1111 and 1112.
        client.Send(new Packet(1111, new Dragon.AskUserAllianceDepotReq()));
    }

    public void TakeAllianceDepotDailyReq()
    {
        client.Send(new Packet(1112, new Dragon.TakeAllianceDepotDailyReq()));
    }

    #endregion
}
