/*
 * Tracks the server list shown on the world map: point configs placed in a ring of aRoundCount,
 * and pages of ServerData fetched with PlayerQueryServerRequest and stored by
 * PlayerQueryServerResponse. The lowest and highest server ids received so far bound later
 * requests, so ranges already loaded are not asked for again. It also picks the tile to centre the
 * world map on and switches servers by restarting the game.
 */
using System.Collections.Generic;
using UnityEngine;
using slg.protocol;

    public class ServerListDatabase
    {
        /// <summary>
        /// Default ring size, replaced by the config count once loaded; GetPointConfig wraps server
        /// ids by it.
        /// </summary>
        private int aRoundCount = 60;
        Dictionary<int, ServerPointConfig> pointConfigDict;
        /// <summary>
        /// 360 / 60 is integer division giving 6, so this is 6f, and it is not recomputed when
        /// aRoundCount changes.
        /// </summary>
        public float intervalAngle = 360 / 60 + 0f;
        public float rotateRate = 0.1f;
        Dictionary<int, ServerData> serverDataDict;
        public int serverCount = 1;
        public int myServerId = 1;
        /// <summary>
        /// -1 and int.MaxValue mean no response yet; SetRequestConfine narrows them.
        /// </summary>
        private int requestMinServerId = -1;
        private int requestMaxServerId = int.MaxValue;
        private int lastId;

        public ServerListDatabase()
        {
            serverDataDict = new Dictionary<int, ServerData>();
        }

        public void InitData()
        {
            InitConfig();
            myServerId = 1;
            // If the code does not parse, TryParse writes 0 into myServerId, replacing the 1 set
            // above.
            int.TryParse(ConnectServerManager.Instance.serverCode, out myServerId);
            if (serverCount <= 0)
            {
                serverCount = myServerId;
            }
        }

        void InitConfig()
        {
            // Loaded once; with no config table aRoundCount keeps 60.
            if (pointConfigDict == null)
            {
                pointConfigDict = ConfigManager.Instance.GetConfig<int, ServerPointConfig>();
                if (pointConfigDict != null)
                {
                    aRoundCount = pointConfigDict.Count;
                }
            }
        }

        public ServerPointConfig GetPointConfig(int serverId)
        {
            InitConfig();
            // With 60 points, id 61 gives 1 and id 120 gives 0, which maps to 60, so keys run from
            // 1 to aRoundCount.
            serverId %= aRoundCount;
            serverId = serverId == 0 ? aRoundCount : serverId;
            ServerPointConfig pointConfig;
            pointConfigDict.TryGetValue(serverId, out pointConfig);
            return pointConfig;
        }

        public ServerData GetServerData(int serverId)
        {
            ServerData result;
            serverDataDict.TryGetValue(serverId, out result);
            return result;
        }

        //记录当前所在服务器，返回世界地图时以它为中心
        public void SetLastId()
        {
            // On parse failure lastId is 0 and GetSkipGridPos uses myServerId instead.
            int.TryParse(ConnectServerManager.Instance.serverCode, out lastId);
        }

        //世界地图跳转的格子"x_y"：上次所在服务器，否则自己的服务器；服务器n在GetWorldMapData的第n-1个点
        public string GetSkipGridPos()
        {
            int fold;
            List<int> posList = MapUtils.GetWorldMapData(serverCount, out fold);
            int no = (lastId > 0 ? lastId : myServerId) - 1;
            // Example: lastId 3 gives no 2, reading posList[4] and posList[5]; an index past the
            // list falls back to the first pair.
            if (no < 0 || no * 2 + 1 >= posList.Count) no = 0;
            return posList[no * 2] + "_" + posList[no * 2 + 1];
        }

        public void ChangeServer(int serverId)
        {
            //如果是自己的服务器， 直接返回
            if (serverId == myServerId)
            {
                return;
            }
            //赋值玩家Id为0， OnDisconnect就不会触发reconnect
            DatabaseManager.PlayerDatabase.Player.pid = 0;
            if (Global.isUseSdk || Global.isIntranetSSO)
            {
                ConnectServerManager.Instance.ReStartGame(false);
                Message.Instance.Send(MsgCMD.ChangeServer, serverId);
            }
            else
            {
                ConnectServerManager.Instance.ReStartGame(false);
            }
            
        }


        public void PlayerQueryServerRequest(int startServerId)
        {
            // With ids 10 to 25 received: start 5 asks for 5 ids from 5, start 10 returns, start
            // 15 returns, start 20 is within 8 of 25 so it moves to 25, and start 30 asks for 8
            // from 30 unless serverCount stops it below.
            int searchCount = 8;

            if (startServerId < requestMinServerId)
            {
                searchCount = Mathf.Min(8, requestMinServerId - startServerId);
            }
            else if (startServerId == requestMinServerId)
            {
                return;
            }
            else if (requestMaxServerId != int.MaxValue)
            {
                if (startServerId < requestMaxServerId)
                {
                    if (requestMaxServerId - startServerId > 8)
                    {
                        return;
                    }
                    else
                    {
                        startServerId = requestMaxServerId;
                    }
                }
            }

            // Once any response exists, starts at or beyond serverCount are not requested.
            if (requestMaxServerId != int.MaxValue)
            {
                if (startServerId >= serverCount)
                {
                    return;
                }
            }

            Client.Instance.ClientSender.PlayerQueryServerRequest(startServerId, searchCount);
        }

        //一页服务器数据：存入并记录已请求的范围，通知地球刷新
        public void PlayerQueryServerResponse(int count, List<ServerDTO> servers)
        {
            // A count of 0 or below keeps the previous serverCount; each DTO replaces the stored
            // entry, and null names become empty strings.
            if (count > 0) serverCount = count;
            foreach (ServerDTO dto in servers)
            {
                ServerData data = new ServerData();
                data.id = dto.serverId;
                data.serverId = dto.serverId;
                data.serverState = dto.state;
                data.kingName = dto.kingName ?? string.Empty;
                data.playerName = dto.playerName ?? string.Empty;
                data.level = dto.level;
                serverDataDict[dto.serverId] = data;
                SetRequestConfine(dto.serverId);
            }
            Message.Instance.Send(MsgCMD.ServerListRefresh);
        }

        private void SetRequestConfine(int responseServerId)
        {
            // The first response sets both bounds to its id and later ones only widen them:
            // responses 12 then 9 leave min 9 and max 12.
            requestMinServerId = requestMinServerId <= 0 ? responseServerId : requestMinServerId;
            requestMaxServerId = requestMaxServerId == int.MaxValue ? responseServerId : requestMaxServerId;
            requestMinServerId = Mathf.Min(requestMinServerId, responseServerId);
            requestMaxServerId = Mathf.Max(requestMaxServerId, responseServerId);
        }

        public void Clear()
        {
            // serverCount, myServerId and lastId are kept.
            serverDataDict.Clear();
            requestMinServerId = -1;
            requestMaxServerId = int.MaxValue;
        }
    }
