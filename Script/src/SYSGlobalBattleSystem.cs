/*
 * Holds the client-side state of a war over map buildings. Protocol messages from the guild war
 * and the cross-server global war are copied into shared T_ wrapper types, with guild ids and room
 * ids landing in the same fields. SYSGlobalBattleSystem holds the live global-war state: its
 * handlers read a reply stored in PlayerData or deserialize a registered stream, rebuild or patch
 * the building map and the warrior map, recompute team scores, and bump m_nBattleDirty or
 * m_nFeedDirty. T_SYSBuildingData holds one building's owner, sides and capture progress, and
 * GlobalBattleWarriorData places a fighter at a battle slot looked up through the singleton.
 * PathFinder is a separate all-pairs shortest-path table over at most 100 vertices, and notices
 * are queued and handed out one at a time.
 */
using System.IO;
using sanguoprotocol;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One building's live state for the war map, filled from any of three state shapes that differ
/// only in whether the sides are guild ids, room ids or the wrapper's t_ ids; red always takes the
/// a side and blue the b side.
/// </summary>
public class T_SYSBuildingData
{
    public T_SYSBuildingData(uint iID)
    {
        this.m_iID = iID;
    }

    /// <summary>
    /// Copies a guild-war building state; owner and sides come from guild ids.
    /// </summary>
    public void SetBuildingStateNode(sanguoprotocol.BuildingStateNode rData)
    {
        this.m_iID = rData.building_id;
        this.m_iState = (int)rData.building_state;
        this.m_iStateLeftTime = rData.building_state_left_time;
        this.m_iOwnerID = rData.owner_guild_id;
        this.m_iIDRed = rData.guild_id_a;
        this.m_iIDBlue = rData.guild_id_b;
        this.m_iGuildPlayerCountRed = (int)rData.player_count_a;
        this.m_iGuildPlayerCountBlue = (int)rData.player_count_b;
        // Capture progress is kept only in state 2 with conquer info present; every other case
        // zeroes all four capture fields, so old progress does not survive a state change.
        if (rData.building_state == 2u && rData.conquere_info != null)
        {
            // Stamps the Unity time of this snapshot next to the progress fraction.
            this.m_fConquereTime = Time.time;
            this.m_iConquereCount = (int)rData.conquere_info.conquere_player_count;
            // Lengths become fractions of the total: left_length 30 of total_length 120 gives
            // 0.25, and speed 3 gives 0.025 of the bar per speed unit. A total_length of 0 makes
            // these float divisions Infinity or NaN rather than throwing.
            this.m_fConquereLeftPercent = rData.conquere_info.left_length / (float)rData.conquere_info.total_length;
            this.m_fConquerePercentSpeed = rData.conquere_info.speed / (float)rData.conquere_info.total_length;
        }
        else
        {
            this.m_fConquereTime = 0f;
            this.m_iConquereCount = 0;
            this.m_fConquereLeftPercent = 0f;
            this.m_fConquerePercentSpeed = 0f;
        }

        // Each setter bumps this counter once, so any change to the building shows up as a new
        // value.
        this.m_iDirty++;
    }

    /// <summary>
    /// Same copy for the global war, where owner and sides are room ids.
    /// </summary>
    public void SetBuildingStateNode(sanguoprotocol.GlobalWarBuildingStateNode rData)
    {
        this.m_iID = rData.building_id;
        this.m_iState = (int)rData.building_state;
        this.m_iStateLeftTime = rData.building_state_left_time;
        this.m_iOwnerID = rData.owner_room_id;
        this.m_iIDRed = rData.room_id_a;
        this.m_iIDBlue = rData.room_id_b;
        this.m_iGuildPlayerCountRed = (int)rData.player_count_a;
        this.m_iGuildPlayerCountBlue = (int)rData.player_count_b;
        if (rData.building_state == 2u && rData.conquere_info != null)
        {
            this.m_fConquereTime = Time.time;
            this.m_iConquereCount = (int)rData.conquere_info.conquere_player_count;
            this.m_fConquereLeftPercent = rData.conquere_info.left_length / (float)rData.conquere_info.total_length;
            this.m_fConquerePercentSpeed = rData.conquere_info.speed / (float)rData.conquere_info.total_length;
        }
        else
        {
            this.m_fConquereTime = 0f;
            this.m_iConquereCount = 0;
            this.m_fConquereLeftPercent = 0f;
            this.m_fConquerePercentSpeed = 0f;
        }

        this.m_iDirty++;
    }

    /// <summary>
    /// Same copy from the shared wrapper, whose t_id fields already hold guild or room ids.
    /// </summary>
    public void SetBuildingStateNode(T_BuildingStateNode rData)
    {
        this.m_iID = rData.building_id;
        this.m_iState = (int)rData.building_state;
        this.m_iStateLeftTime = rData.building_state_left_time;
        this.m_iOwnerID = rData.owner_t_id;
        this.m_iIDRed = rData.t_id_a;
        this.m_iIDBlue = rData.t_id_b;
        this.m_iGuildPlayerCountRed = (int)rData.player_count_a;
        this.m_iGuildPlayerCountBlue = (int)rData.player_count_b;
        if (rData.building_state == 2u && rData.conquere_info != null)
        {
            this.m_fConquereTime = Time.time;
            this.m_iConquereCount = (int)rData.conquere_info.conquere_player_count;
            this.m_fConquereLeftPercent = rData.conquere_info.left_length / (float)rData.conquere_info.total_length;
            this.m_fConquerePercentSpeed = rData.conquere_info.speed / (float)rData.conquere_info.total_length;
        }
        else
        {
            this.m_fConquereTime = 0f;
            this.m_iConquereCount = 0;
            this.m_fConquereLeftPercent = 0f;
            this.m_fConquerePercentSpeed = 0f;
        }

        this.m_iDirty++;
    }

    /// <summary>
    /// Keeps the wrapper's two lists by reference; the state fields are left untouched.
    /// </summary>
    public void SetBuildPlayers(T_SCViewBuilding rData)
    {
        this.all_players = rData.all_players;
        this.battle_pairs = rData.battle_pairs;
        this.m_iDirty++;
    }

    public uint m_iID;
    public int m_iState;
    public uint m_iStateLeftTime;
    public uint m_iOwnerID;
    public uint m_iIDRed;
    public uint m_iIDBlue;
    public int m_iGuildPlayerCountRed;
    public int m_iGuildPlayerCountBlue;
    /// <summary>
    /// Time.time when the current capture snapshot was taken, 0 when no capture is running.
    /// </summary>
    public float m_fConquereTime;
    public int m_iConquereCount;
    /// <summary>
    /// Fraction of the capture bar still left at m_fConquereTime, within 0..1 when left_length does
    /// not exceed total_length.
    /// </summary>
    public float m_fConquereLeftPercent;
    public float m_fConquerePercentSpeed;
    public List<T_BuildingPlayerNode> all_players;
    public List<T_BuildingBattlePairNode> battle_pairs;
    public int m_iDirty;
}

/// <summary>
/// Undirected weighted edge between two vertex indices, used by PathFinder.MakeGraph; the weight
/// defaults to 1.
/// </summary>
public class stEdgeNode
{
    public stEdgeNode(int uiEnd1, int uiEnd2, double dW = 1.0)
    {
        this.uiEdgeEnd1 = uiEnd1;
        this.uiEdgeEnd2 = uiEnd2;
        this.dWaight = dW;
    }

    public int uiEdgeEnd1;
    public int uiEdgeEnd2;
    public double dWaight;
}

/// <summary>
/// All-pairs shortest paths (Floyd–Warshall) over a fixed 100 by 100 table. Call MakeGraph once the
/// edges are known, then call Search as often as needed; Search reads only the tables that
/// MakeGraph filled.
/// </summary>
public class PathFinder
{
    public PathFinder()
    {
        this.Init();
    }

    /// <summary>
    /// Resets the graph: every vertex reaches itself at cost 0, and every other pair gets 10000,
    /// the value Search treats as unreachable. The index range collapses to 0..0, so SetEdge drops
    /// nearly every edge until MakeGraph sets a range.
    /// </summary>
    public void Init()
    {
        this.m_uiMinVerIdx = 0;
        this.m_uiMaxVerIdx = 0;
        for (int i = 0; i < 100; i++)
        {
            for (int j = 0; j < 100; j++)
            {
                if (i == j)
                {
                    this.m_Edges[i, j] = 0.0;
                }
                else
                {
                    this.m_Edges[i, j] = 10000.0;
                }
            }
        }
    }

    /// <summary>
    /// Stores the weight in both directions, so the graph is undirected. Edges with an end outside
    /// m_uiMinVerIdx..m_uiMaxVerIdx are dropped silently, and a later call for the same pair
    /// overwrites the weight.
    /// </summary>
    public void SetEdge(int uiFrom, int uiTo, double dWeight = 1.0)
    {
        bool inRange = uiFrom >= this.m_uiMinVerIdx && uiFrom <= this.m_uiMaxVerIdx && uiTo >= this.m_uiMinVerIdx && uiTo <= this.m_uiMaxVerIdx;
        if (inRange)
        {
            this.m_Edges[uiFrom, uiTo] = dWeight;
            this.m_Edges[uiTo, uiFrom] = dWeight;
        }
    }

    /// <summary>
    /// Returns false and changes nothing when either bound is 100 or more. Otherwise edges are
    /// added on top of whatever m_Edges already holds, so edges from an earlier call remain unless
    /// Init ran in between.
    /// </summary>
    public bool MakeGraph(int uiMinVerIdx, int uiMaxVerIdx, List<stEdgeNode> InputEdges)
    {
        bool outOfRange = uiMinVerIdx >= 100 || uiMaxVerIdx >= 100;
        bool result;
        if (outOfRange)
        {
            result = false;
        }
        else
        {
            this.m_uiMinVerIdx = uiMinVerIdx;
            this.m_uiMaxVerIdx = uiMaxVerIdx;
            // The range must be set before this loop, because SetEdge checks each edge against it.
            for (int i = 0; i < InputEdges.Count; i++)
            {
                this.SetEdge(InputEdges[i].uiEdgeEnd1, InputEdges[i].uiEdgeEnd2, InputEdges[i].dWaight);
            }
            // Distances start as the direct edge weights. A value of 10000 in m_Path means there
            // is no intermediate vertex, which ends GetPath's recursion.
            for (int i = 0; i < 100; i++)
            {
                for (int j = 0; j < 100; j++)
                {
                    this.m_Archs[i, j] = this.m_Edges[i, j];
                    this.m_Path[i, j] = 10000;
                }
            }
            // Vertex i is tried as a stop between every pair j and k, and all 100 indices are
            // scanned whatever the range. Example: edges 0-1 and 1-2 of weight 1 give m_Archs[0,2]
            // = 2 and m_Path[0,2] = 1 when i is 1.
            for (int i = 0; i < 100; i++)
            {
                for (int j = 0; j < 100; j++)
                {
                    for (int k = 0; k < 100; k++)
                    {
                        bool shorter = this.m_Archs[j, k] > this.m_Archs[j, i] + this.m_Archs[i, k];
                        if (shorter)
                        {
                            this.m_Archs[j, k] = this.m_Archs[j, i] + this.m_Archs[i, k];
                            this.m_Path[j, k] = i;
                        }
                    }
                }
            }
            result = true;
        }
        return result;
    }

    /// <summary>
    /// Appends the intermediate vertices between the two ends, in order and without either end, by
    /// splitting at the recorded middle vertex and recursing on both halves.
    /// </summary>
    private void GetPath(uint uiFrom, uint uiTo, List<uint> NewPath)
    {
        uint uiMid = (uint)this.m_Path[(int)uiFrom, (int)uiTo];
        bool noMid = uiMid == 10000u;
        if (!noMid)
        {
            this.GetPath(uiFrom, uiMid, NewPath);
            NewPath.Add(uiMid);
            this.GetPath(uiMid, uiTo, NewPath);
        }
    }

    /// <summary>
    /// Fills NewPath with the route after uiFrom, ending with uiTo, and returns true; returns false
    /// and leaves NewPath alone when the distance is still 10000. With the example graph, Search(0,
    /// 2) appends 1 then 2, while Search(3, 3) appends only 3, since every vertex reaches itself at
    /// cost 0. NewPath is appended to, not cleared, and indices of 100 or more make the array
    /// access throw.
    /// </summary>
    public bool Search(uint uiFrom, uint uiTo, List<uint> NewPath)
    {
        bool reachable = this.m_Archs[(int)uiFrom, (int)uiTo] != 10000.0;
        bool result;
        if (reachable)
        {
            this.GetPath(uiFrom, uiTo, NewPath);
            NewPath.Add(uiTo);
            result = true;
        }
        else
        {
            result = false;
        }
        return result;
    }

    /// <summary>
    /// Inclusive vertex range that SetEdge accepts.
    /// </summary>
    private int m_uiMinVerIdx;
    private int m_uiMaxVerIdx;
    /// <summary>
    /// Direct edge weights, kept across MakeGraph calls.
    /// </summary>
    private double[,] m_Edges = new double[100, 100];
    /// <summary>
    /// Shortest distances found by MakeGraph.
    /// </summary>
    private double[,] m_Archs = new double[100, 100];
    /// <summary>
    /// Middle vertex of each shortest path, or 10000 when no route through another vertex was
    /// shorter.
    /// </summary>
    private int[,] m_Path = new int[100, 100];
}

public class SYSGlobleBattleData
{
}

/// <summary>
/// Side-neutral copy of a building state: guild ids and room ids both land in the t_id fields,
/// which the T_BuildingStateNode overload of T_SYSBuildingData.SetBuildingStateNode reads.
/// </summary>
public class T_BuildingStateNode
{
    public T_BuildingStateNode(sanguoprotocol.BuildingStateNode rData)
    {
        this.building_id = rData.building_id;
        this.building_state = rData.building_state;
        this.building_state_left_time = rData.building_state_left_time;
        this.t_id_a = rData.guild_id_a;
        this.player_count_a = rData.player_count_a;
        this.t_id_b = rData.guild_id_b;
        this.player_count_b = rData.player_count_b;
        this.owner_t_id = rData.owner_guild_id;
        // A capture wrapper is always created, even when the message carries no conquer info.
        this.conquere_info = new T_BuildingConquereState(rData.conquere_info);
    }

    public T_BuildingStateNode(sanguoprotocol.GlobalWarBuildingStateNode rData)
    {
        this.building_id = rData.building_id;
        this.building_state = rData.building_state;
        this.building_state_left_time = rData.building_state_left_time;
        this.t_id_a = rData.room_id_a;
        this.player_count_a = rData.player_count_a;
        this.t_id_b = rData.room_id_b;
        this.player_count_b = rData.player_count_b;
        this.owner_t_id = rData.owner_room_id;
        this.conquere_info = new T_BuildingConquereState(rData.conquere_info);
    }

    public uint building_id;
    public uint building_state;
    public uint building_state_left_time;
    public uint t_id_a;
    public uint player_count_a;
    public uint t_id_b;
    public uint player_count_b;
    public uint owner_t_id;
    public T_BuildingConquereState conquere_info;
}

/// <summary>
/// Copy of capture progress from either war; when built from null, every field keeps its
/// initializer value.
/// </summary>
public class T_BuildingConquereState
{
    public T_BuildingConquereState(sanguoprotocol.BuildingConquereState rData)
    {
        if (rData != null)
        {
            this.building_id = rData.building_id;
            this.conquere_player_count = rData.conquere_player_count;
            this.left_length = rData.left_length;
            this.total_length = rData.total_length;
            this.speed = rData.speed;
        }
    }

    public T_BuildingConquereState(sanguoprotocol.GlobalWarBuildingConquereState rData)
    {
        if (rData != null)
        {
            this.building_id = rData.building_id;
            this.conquere_player_count = rData.conquere_player_count;
            this.left_length = rData.left_length;
            this.total_length = rData.total_length;
            this.speed = rData.speed;
        }
    }

    public uint building_id = 1u;
    public uint conquere_player_count = 2u;
    public uint left_length = 3u;
    public uint speed = 4u;
    public uint total_length = 5u;
}

/// <summary>
/// One player inside a building as listed by the building view, from either war.
/// </summary>
public class T_BuildingPlayerNode
{
    public T_BuildingPlayerNode(sanguoprotocol.BuildingPlayerNode rData)
    {
        this.player_id = rData.player_id;
        this.player_name = rData.player_name;
        this.avatar_id = rData.avatar_id;
        this.guild_id = rData.guild_id;
        this.guild_title = rData.guild_title;
        this.win_count = rData.win_count;
        this.battle_count = rData.battle_count;
        this.tired_layer = rData.tired_layer;
        this.fighting = rData.fighting;
        this.buy_battle_count = rData.buy_battle_count;
        this.round_contribution = rData.round_contribution;
        this.avatar_info = rData.avatarInfo;
        // Guild-war nodes carry no server id, so it is set to 0.
        this.server_id = 0u;
    }

    public T_BuildingPlayerNode(sanguoprotocol.GlobalWarBuildingPlayerNode rData)
    {
        this.player_id = rData.player_id;
        this.player_name = rData.player_name;
        this.avatar_id = rData.avatar_id;
        // The global war's room id and room title fill the guild fields.
        this.guild_id = rData.room_id;
        this.guild_title = rData.room_title;
        this.win_count = rData.win_count;
        this.battle_count = rData.battle_count;
        this.tired_layer = rData.tired_layer;
        this.fighting = rData.fighting;
        this.buy_battle_count = rData.buy_battle_count;
        this.round_contribution = rData.round_contribution;
        this.avatar_info = rData.avatarInfo;
        this.server_id = rData.server_id;
    }

    public uint player_id;
    public string player_name;
    public uint server_id;
    public uint avatar_id;
    public uint guild_id;
    public uint guild_title;
    public uint win_count;
    public uint battle_count;
    public uint tired_layer;
    public uint fighting;
    public uint buy_battle_count;
    public uint round_contribution;
    public sanguoprotocol.SelfAvatar avatar_info;
}

/// <summary>
/// Snapshot of one player's movement or fight from either war; for the global war, the room id goes
/// into guild_id.
/// </summary>
public class T_PlayerState
{
    public T_PlayerState(sanguoprotocol.GuildWarPlayerState rData)
    {
        this.player_id = rData.player_id;
        this.from_building_id = rData.from_building_id;
        this.to_building_id = rData.to_building_id;
        this.state = rData.state;
        this.state_left_time = rData.state_left_time;
        this.guild_id = rData.guild_id;
        this.target_id = rData.target_id;
        this.tired_layer = rData.tired_layer;
        this.player_name = rData.player_name;
        this.battle_count = rData.battle_count;
        this.buy_battle_count = rData.buy_battle_count;
        this.fighting = rData.fighting;
        // Copies the path into a new list, so later changes to the message's list do not reach
        // this one; path_nodes must not be null.
        this.path_nodes = new List<uint>(rData.path_nodes.ToArray());
    }

    public T_PlayerState(sanguoprotocol.GlobalWarPlayerState rData)
    {
        this.player_id = rData.player_id;
        this.from_building_id = rData.from_building_id;
        this.to_building_id = rData.to_building_id;
        this.state = rData.state;
        this.state_left_time = rData.state_left_time;
        this.guild_id = rData.room_id;
        this.target_id = rData.target_id;
        this.tired_layer = rData.tired_layer;
        this.player_name = rData.player_name;
        this.battle_count = rData.battle_count;
        this.buy_battle_count = rData.buy_battle_count;
        this.fighting = rData.fighting;
        this.path_nodes = new List<uint>(rData.path_nodes.ToArray());
    }

    public uint player_id;
    public uint from_building_id;
    public uint to_building_id;
    public uint state;
    public uint state_left_time;
    public uint guild_id;
    public uint target_id;
    public uint tired_layer;
    public List<uint> path_nodes;
    public string player_name;
    public uint battle_count;
    public uint buy_battle_count;
    public uint fighting;
}

public class T_SimpleInfo
{
    public T_SimpleInfo(sanguoprotocol.GuildWarGuildSimpleInfo rData)
    {
        this.guild_id = rData.guild_id;
        this.guild_name = rData.guild_name;
        this.rank = rData.rank;
        this.level = rData.level;
        this.total_fighting = rData.total_fighting;
        this.server_id = rData.server_id;
        this.mem_count = rData.mem_count;
        this.backup_flag = rData.backup_flag;
    }

    /// <summary>
    /// Room info supplies only its id and total fighting; every other field stays at its default of
    /// 0 or null.
    /// </summary>
    public T_SimpleInfo(sanguoprotocol.GlobalWarRoomSimpleInfo rData)
    {
        this.guild_id = rData.room_id;
        this.total_fighting = rData.total_fighting;
    }

    public uint guild_id;
    public string guild_name;
    public uint rank;
    public uint level;
    public uint total_fighting;
    public uint server_id;
    public uint mem_count;
    public uint backup_flag;
}

/// <summary>
/// One pairing of two sides with their scores, from either war.
/// </summary>
public class T_PairNode
{
    public T_PairNode(sanguoprotocol.GuildWarPairNode rData)
    {
        this.guild_info_a = new T_SimpleInfo(rData.guild_info_a);
        this.guild_info_b = new T_SimpleInfo(rData.guild_info_b);
        this.battle_rlt_a = rData.battle_rlt_a;
        this.battle_rlt_b = rData.battle_rlt_b;
        this.battle_score_a = rData.battle_score_a;
        this.battle_score_b = rData.battle_score_b;
        // For guild-war pairs the result lists are always created, stay empty when the message has
        // none, and are copied element by element.
        this.rlts_a = new List<uint>();
        if (rData.rlts_a != null)
        {
            for (int i = 0; i < rData.rlts_a.Count; i++)
            {
                this.rlts_a.Add(rData.rlts_a[i]);
            }
        }
        this.rlts_b = new List<uint>();
        if (rData.rlts_b != null)
        {
            for (int i = 0; i < rData.rlts_b.Count; i++)
            {
                this.rlts_b.Add(rData.rlts_b[i]);
            }
        }
    }

    /// <summary>
    /// Global-war pairs fill the stage fields instead; rlts_a and rlts_b stay null and both battle
    /// results stay 0.
    /// </summary>
    public T_PairNode(sanguoprotocol.GlobalWarPairNode rData)
    {
        this.guild_info_a = new T_SimpleInfo(rData.room_info_a);
        this.guild_info_b = new T_SimpleInfo(rData.room_info_b);
        this.battle_score_a = rData.battle_score_a;
        this.battle_score_b = rData.battle_score_b;
        this.stage_idx = rData.stage_idx;
        this.stage_end_time = rData.stage_end_time;
    }

    public T_SimpleInfo guild_info_a;
    public T_SimpleInfo guild_info_b;
    public uint battle_rlt_a;
    public uint battle_rlt_b;
    public uint battle_score_a;
    public uint battle_score_b;
    public List<uint> rlts_a;
    public List<uint> rlts_b;
    public uint stage_idx;
    public uint stage_end_time;
}

/// <summary>
/// One duel inside a building between two players, with its winner and battle id.
/// </summary>
public class T_BuildingBattlePairNode
{
    public T_BuildingBattlePairNode(sanguoprotocol.BuildingBattlePairNode rData)
    {
        this.player_id_A = rData.player_id_A;
        this.player_id_B = rData.player_id_B;
        this.winner_id = rData.winner_id;
        this.left_time = rData.left_time;
        this.battle_id = rData.battle_id;
    }

    public T_BuildingBattlePairNode(sanguoprotocol.GlobalWarBuildingBattlePairNode rData)
    {
        this.player_id_A = rData.player_id_A;
        this.player_id_B = rData.player_id_B;
        this.winner_id = rData.winner_id;
        this.left_time = rData.left_time;
        this.battle_id = rData.battle_id;
    }

    public uint player_id_A;
    public uint player_id_B;
    public uint winner_id;
    public uint left_time;
    public string battle_id;
}

/// <summary>
/// Full view of one building from either war; the player and duel lists are never null after
/// construction, only empty when the message has none.
/// </summary>
public class T_SCViewBuilding
{
    public T_SCViewBuilding(sanguoprotocol.SCViewBuilding rData)
    {
        // pair_info and building_state are wrapped directly, and their constructors read the
        // message's fields, so both must be present in the message.
        this.pair_info = new T_PairNode(rData.pair_info);
        this.building_state = new T_BuildingStateNode(rData.building_state);
        this.all_players = new List<T_BuildingPlayerNode>();
        this.battle_pairs = new List<T_BuildingBattlePairNode>();
        if (rData.all_players != null)
        {
            for (int i = 0; i < rData.all_players.Count; i++)
            {
                this.all_players.Add(new T_BuildingPlayerNode(rData.all_players[i]));
            }
        }
        if (rData.battle_pairs != null)
        {
            for (int i = 0; i < rData.battle_pairs.Count; i++)
            {
                this.battle_pairs.Add(new T_BuildingBattlePairNode(rData.battle_pairs[i]));
            }
        }
    }

    public T_SCViewBuilding(sanguoprotocol.SCGlobalWarViewBuilding rData)
    {
        this.pair_info = new T_PairNode(rData.pair_info);
        this.building_state = new T_BuildingStateNode(rData.building_state);
        this.all_players = new List<T_BuildingPlayerNode>();
        this.battle_pairs = new List<T_BuildingBattlePairNode>();
        if (rData.all_players != null)
        {
            for (int i = 0; i < rData.all_players.Count; i++)
            {
                this.all_players.Add(new T_BuildingPlayerNode(rData.all_players[i]));
            }
        }
        if (rData.battle_pairs != null)
        {
            for (int i = 0; i < rData.battle_pairs.Count; i++)
            {
                this.battle_pairs.Add(new T_BuildingBattlePairNode(rData.battle_pairs[i]));
            }
        }
    }

    public T_PairNode pair_info;
    public T_BuildingStateNode building_state;
    public List<T_BuildingPlayerNode> all_players;
    public List<T_BuildingBattlePairNode> battle_pairs;
}

/// <summary>
/// Battle feed for one pairing of sides; the feed list is never null after construction.
/// </summary>
public class T_SCBattleFeed
{
    public T_SCBattleFeed(sanguoprotocol.SCGuildWarBattleFeed rData)
    {
        this.guild_id_a = rData.guild_id_a;
        this.guild_id_b = rData.guild_id_b;
        this.feeds = new List<T_BattleFeed>();
        if (rData.feeds != null)
        {
            for (int i = 0; i < rData.feeds.Count; i++)
            {
                this.feeds.Add(new T_BattleFeed(rData.feeds[i]));
            }
        }
    }

    public T_SCBattleFeed(sanguoprotocol.SCGlobalWarBattleFeed rData)
    {
        this.guild_id_a = rData.room_id_a;
        this.guild_id_b = rData.room_id_b;
        this.feeds = new List<T_BattleFeed>();
        if (rData.feeds != null)
        {
            for (int i = 0; i < rData.feeds.Count; i++)
            {
                this.feeds.Add(new T_BattleFeed(rData.feeds[i]));
            }
        }
    }

    public uint guild_id_a;
    public uint guild_id_b;
    public List<T_BattleFeed> feeds;
}

/// <summary>
/// One feed line: two names, their sides, an op_type and extra values whose use depends on op_type,
/// as OnBattleInfo shows.
/// </summary>
public class T_BattleFeed
{
    public T_BattleFeed(sanguoprotocol.GuildWarBattleFeed rData)
    {
        this.name_1 = rData.name_1;
        this.guild_id_1 = rData.guild_id_1;
        this.op_type = rData.op_type;
        this.name_2 = rData.name_2;
        this.guild_id_2 = rData.guild_id_2;
        this.extra_data = rData.extra_data;
        this.time = rData.time;
        this.extra_data_1 = rData.extra_data_1;
        this.extra_data_2 = rData.extra_data_2;
    }

    public T_BattleFeed(sanguoprotocol.GlobalWarBattleFeed rData)
    {
        this.name_1 = rData.name_1;
        this.guild_id_1 = rData.room_id_1;
        this.op_type = rData.op_type;
        this.name_2 = rData.name_2;
        this.guild_id_2 = rData.room_id_2;
        this.extra_data = rData.extra_data;
        this.time = rData.time;
        this.extra_data_1 = rData.extra_data_1;
        this.extra_data_2 = rData.extra_data_2;
    }

    public string name_1;
    public uint guild_id_1;
    public uint op_type;
    public string name_2;
    public uint guild_id_2;
    public uint extra_data;
    public uint time;
    public uint extra_data_1;
    public uint extra_data_2;
}

/// <summary>
/// One row of a player ranking, from either war.
/// </summary>
public class T_PlayerScore
{
    public T_PlayerScore(sanguoprotocol.GuildWarPlayerScore rData)
    {
        this.rank = rData.rank;
        this.player_id = rData.player_id;
        this.player_name = rData.player_name;
        this.server_id = rData.server_id;
        this.guild_id = rData.guild_id;
        this.guild_name = rData.guild_name;
        this.total_win = rData.total_win;
        this.round_win = rData.round_win;
        this.round_contribution = rData.round_contribution;
    }

    /// <summary>
    /// Global-war rows have no guild name or total win, so those stay null and 0.
    /// </summary>
    public T_PlayerScore(sanguoprotocol.GlobalWarPlayerScore rData)
    {
        this.rank = rData.rank;
        this.player_id = rData.player_id;
        this.player_name = rData.player_name;
        this.server_id = rData.server_id;
        this.guild_id = rData.room_id;
        this.round_win = rData.round_win;
        this.round_contribution = rData.round_contribution;
    }

    public uint rank;
    public uint player_id;
    public string player_name;
    public uint server_id;
    public uint guild_id;
    public string guild_name;
    public uint total_win;
    public uint round_win;
    public uint round_contribution;
}

/// <summary>
/// A ranking list plus a player id, from either war; PlayerScores is never null after construction.
/// </summary>
public class T_PlayerRanking
{
    public T_PlayerRanking(sanguoprotocol.SCGuildWarRoundGlobalPlayerRanking rData)
    {
        this.PlayerScores = new List<T_PlayerScore>();
        this.player_id = rData.player_id;
        if (rData.PlayerScores != null)
        {
            for (int i = 0; i < rData.PlayerScores.Count; i++)
            {
                this.PlayerScores.Add(new T_PlayerScore(rData.PlayerScores[i]));
            }
        }
    }

    public T_PlayerRanking(sanguoprotocol.SCGlobalWarPlayerRanking rData)
    {
        this.PlayerScores = new List<T_PlayerScore>();
        this.player_id = rData.player_id;
        if (rData.PlayerScores != null)
        {
            for (int i = 0; i < rData.PlayerScores.Count; i++)
            {
                this.PlayerScores.Add(new T_PlayerScore(rData.PlayerScores[i]));
            }
        }
    }

    public uint player_id;
    public List<T_PlayerScore> PlayerScores;
}

/// <summary>
/// Reward entry kept for the result screen; OnBattleInfo fills round_contribute, reward_value and
/// feedType and leaves both kill counts at 0.
/// </summary>
public class T_RewardFeedData
{
    /// <summary>
    /// Text listing all five fields in declaration order.
    /// </summary>
    public override string ToString()
    {
        return string.Concat(new string[]
        {
            "round_contribute:",
            this.round_contribute.ToString(),
            " kill_num:",
            this.kill_num.ToString(),
            " kill_streak_num:",
            this.kill_streak_num.ToString(),
            " reward_value",
            this.reward_value.ToString(),
            " feedType:",
            this.feedType.ToString()
        });
    }

    public uint round_contribute;
    public uint kill_num;
    public uint kill_streak_num;
    public uint reward_value;
    public uint feedType;
}

/// <summary>
/// A fighter placed on the war map from a global-war player state, with its side, timer and fight
/// position worked out through the SYSGlobalBattleSystem singleton.
/// </summary>
public class GlobalBattleWarriorData
{
    public GlobalBattleWarriorData()
    {
    }

    /// <summary>
    /// The singleton's blue team id must be set first: any room other than the blue one, including
    /// an unknown one, counts as red.
    /// </summary>
    public void SetData(sanguoprotocol.GlobalWarPlayerState rData)
    {
        this.m_iID = rData.player_id;
        this.m_iTeamID = rData.room_id;
        bool notBlueTeam = Singleton<SYSGlobalBattleSystem>.Instance().m_iTeamIDBlue != rData.room_id;
        if (notBlueTeam)
        {
            this.m_eGroup = EGuildType.EGT_RED;
        }
        else
        {
            this.m_eGroup = EGuildType.EGT_BLUE;
        }
        // State 4 marks death and keeps the previous m_iState; any other state clears the flag and
        // is stored.
        bool isDead = rData.state == 4u;
        if (isDead)
        {
            this.m_bDead = true;
        }
        else
        {
            this.m_bDead = false;
            this.m_iState = (int)rData.state;
        }
        // state_left_time is read on the server clock: with server time 5000 and state_left_time
        // 5030, m_fEndTime becomes Time.time + 30, and a time already passed gives an end before
        // now. The int casts keep the subtraction from wrapping the way uint would.
        if (rData.state == 2u)
        {
            this.m_fEndTime = Time.time + ((int)rData.state_left_time - (int)Singleton<UT_TimeSystem>.Instance().GetServerTime());
        }
        else
        {
            // State 1 with matching from and to buildings and a target is a duel inside one
            // building, so both fighters get one shared slot.
            bool fightsInBuilding = rData.state == 1u && rData.from_building_id == rData.to_building_id && rData.target_id != 0u;
            if (fightsInBuilding)
            {
                T_BattleWarriorData warriorData = Singleton<SYSGlobalBattleSystem>.Instance().GetWarriorData((int)rData.target_id);
                T_SYSBuildingData buildingData = Singleton<SYSGlobalBattleSystem>.Instance().GetBuildingData((int)rData.to_building_id);
                if (buildingData != null && warriorData != null)
                {
                    // The target's current slot id is passed in, and the slot returned is written
                    // to both fighters so the pair stays on one spot.
                    BattlePair battlePair = null;
                    // m_iFromBuilding is assigned only near the end of this method, so here it
                    // still holds the previous call's building. It is 0 on the first call, and
                    // then the message's ids are used instead.
                    if (this.m_iFromBuilding == 0)
                    {
                        battlePair = Singleton<SYSGlobalBattleSystem>.Instance().GetBattlePos((int)rData.from_building_id, (int)rData.to_building_id, warriorData.m_iBattlePosID);
                    }
                    else
                    {
                        battlePair = Singleton<SYSGlobalBattleSystem>.Instance().GetBattlePos(this.m_iFromBuilding, this.m_iToBuilding, warriorData.m_iBattlePosID);
                    }
                    if (battlePair != null)
                    {
                        this.m_iBattlePosID = battlePair.id;
                        warriorData.m_iBattlePosID = battlePair.id;
                        // The fighter whose team does not own the building attacks; the other side
                        // takes the defence spot.
                        bool isAttacker = buildingData.m_iOwnerID != this.m_iTeamID;
                        if (isAttacker)
                        {
                            this.m_v3FightPosition = battlePair.attack;
                            warriorData.m_v3FightPosition = battlePair.defence;
                        }
                        else
                        {
                            this.m_v3FightPosition = battlePair.defence;
                            warriorData.m_v3FightPosition = battlePair.attack;
                        }
                    }
                }
            }
            else
            {
                // State 3 takes slot 0 between the two buildings and uses only its attack spot; no
                // target is moved.
                if (rData.state == 3u)
                {
                    BattlePair attackPair = null;
                    if (this.m_iFromBuilding == 0)
                    {
                        attackPair = Singleton<SYSGlobalBattleSystem>.Instance().GetBattlePos((int)rData.from_building_id, (int)rData.to_building_id, 0);
                    }
                    else
                    {
                        attackPair = Singleton<SYSGlobalBattleSystem>.Instance().GetBattlePos(this.m_iFromBuilding, this.m_iToBuilding, 0);
                    }
                    if (attackPair != null)
                    {
                        this.m_iBattlePosID = attackPair.id;
                        this.m_v3FightPosition = attackPair.attack;
                    }
                }
                else
                {
                    // Any other state has no fight spot.
                    this.m_v3FightPosition = Vector3.zero;
                }
            }
            this.m_fEndTime = Time.time + ((int)rData.state_left_time - (int)Singleton<UT_TimeSystem>.Instance().GetServerTime());
        }
        this.m_iFighting = (int)rData.fighting;
        // The level is derived from the fighting value through SYSInfoSystem.
        this.m_iLevel = SYSInfoSystem.Instance().GetZhanliLevel((int)rData.fighting);
        // These are stored after the slot lookup above, which relies on the previous values.
        this.m_iFromBuilding = (int)rData.from_building_id;
        this.m_iToBuilding = (int)rData.to_building_id;
        this.m_iTargetID = (int)rData.target_id;
        // Raw server value, unlike the converted m_fEndTime.
        this.m_fLeftTime = rData.state_left_time;
        // A missing name keeps the previous one, or "unknown!" on a new instance.
        if (rData.player_name != null)
        {
            this.m_strName = rData.player_name;
        }
    }

    public uint m_iID;

    public uint m_iTeamID;

    public bool m_bDead;

    public int m_iState;

    public int m_iFromBuilding;

    public int m_iToBuilding;

    public int m_iBattlePosID;

    public float m_fEndTime;

    public float m_fLeftTime;

    public int m_iTargetID;

    public int m_iFighting;

    /// <summary>
    /// EGT_COUNT until SetData picks red or blue.
    /// </summary>
    public EGuildType m_eGroup = EGuildType.EGT_COUNT;

    public int m_iLevel = 1;

    public Vector3 m_v3Position = Vector3.zero;

    public Vector3 m_v3FightPosition = Vector3.zero;

    public string m_strName = "unknown!";
}

/// <summary>
/// Cross-server war between two rooms: the guild war's counterpart, fed by the global war replies
/// PlayerData stores and by the feed, ranking and result replies registered in Init.
/// </summary>
public class SYSGlobalBattleSystem : Singleton<SYSGlobalBattleSystem>
{
    /// <summary>
    /// Seconds a command stays current: with server time 1000 and send_time 900 the gap is 100, so
    /// the city is focused; with send_time 880 the gap is 120 and the command is ignored.
    /// </summary>
    private const float CmdValidTime = 120.0f;

    /// <summary>
    /// Buildings by id, rebuilt by OnGlobalWarInfo and patched in place by the notify handlers.
    /// </summary>
    public Dictionary<int, T_SYSBuildingData> m_kBuildInfoList = new Dictionary<int, T_SYSBuildingData>();
    /// <summary>
    /// Warriors by player id, created on first sight by _UpdateWarrior and cleared by
    /// OnGlobalWarInfo.
    /// </summary>
    public Dictionary<int, T_BattleWarriorData> m_kWarriors = new Dictionary<int, T_BattleWarriorData>();
    /// <summary>
    /// Player details by id, filled by SetPlayer.
    /// </summary>
    public Dictionary<int, PlayerInfo> m_kPlayers = new Dictionary<int, PlayerInfo>();
    /// <summary>
    /// Rewards for this player gathered by OnBattleInfo and cleared when a war result arrives.
    /// </summary>
    public List<T_RewardFeedData> m_kRewardFeedDataList = new List<T_RewardFeedData>();
    /// <summary>
    /// First-in, first-out queues of notice text, drained one entry at a time by GetTitleNotice and
    /// GetNoticeKillInfo.
    /// </summary>
    public List<string> m_kNoticeTitle = new List<string>();
    public List<string> m_kNoticeKillInfo = new List<string>();
    /// <summary>
    /// Buildings named by commands that arrived within CmdValidTime.
    /// </summary>
    public List<uint> m_lFocusCity = new List<uint>();
    /// <summary>
    /// Bumped after each change of war state; m_nFeedDirty is bumped only after a new battle feed.
    /// </summary>
    public int m_nBattleDirty { get; private set; }
    public int m_nFeedDirty { get; private set; }

    private T_SCBattleFeed m_kBattleFeed = null;
    private T_PlayerRanking m_kKillRank = null;

    /// <summary>
    /// Set when the war scene is loaded; the checks on it keep the scene from loading twice.
    /// </summary>
    public bool m_bInBattle = false;
    public bool m_bMove = true;
    public bool m_bKicked = false;
    public bool m_bFightingWhenEnter = false;
    public EGuideState m_ePreviewPath = EGuideState.Over;
    public EActionStateType m_eMyStatyType = EActionStateType.EAST_None;

    /// <summary>
    /// Raw state from this player's last own player state, -1 before any arrives.
    /// </summary>
    public int m_iMyState = -1;
    public uint m_iStage = 0;
    public uint m_iStageEndTime = 0;
    /// <summary>
    /// Building this player stands in, 0 while travelling between two.
    /// </summary>
    public uint m_iMyCityID = 0;
    public uint m_iMyTeamID = 0;
    public int m_iGlobalTitle = 0;
    public int m_iGlobalHonor = 0;
    public uint m_iMyKillCount = 0;
    public uint m_iMyBattleCount = 0;
    public uint m_iBuyCount = 0;
    public uint m_iRoundContribution = 0;
    public uint m_iTired = 0;
    /// <summary>
    /// Building this player is moving to, 0 when not moving.
    /// </summary>
    public uint m_iTargetBuilding = 0;
    public uint m_iDefenceCity = 0;
    public int m_iCmdBuilding = 0;
    public float m_fCmdTime = 0;
    public float m_fLastCmdTime = 0;

    /// <summary>
    /// Team scores summed from owned buildings by _RefreshWarData.
    /// </summary>
    public int m_iPointRed = 0;
    public int m_iPointBlue = 0;
    public uint m_iTeamIDRed = 0;
    public uint m_iTeamIDBlue = 0;
    /// <summary>
    /// Winning room id, 0 while the war runs; ReEntryWar asks for fresh info only while it is 0.
    /// </summary>
    public uint m_iTeamIDWin = 0;
    /// <summary>
    /// Taken from this player's own server id in the war info.
    /// </summary>
    public uint m_iServerIDRed = 0;
    /// <summary>
    /// Members per side, counted from the player states in the last war info.
    /// </summary>
    public uint m_iTotalMemberRed = 0;
    public uint m_iTotalMemberBlue = 0;
    public string m_strNameRed = string.Empty;
    public string m_strNameBlue = string.Empty;

    /// <summary>
    /// Each of the four handlers receives a raw stream and deserializes it itself; replies that
    /// arrive before this runs are not handled here.
    /// </summary>
    public void Init()
    {
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_GLOBAL_WAR_BATTLE_FEED, OnBattleFeed);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_NOTIFY_GLOBAL_WAR_FEED, OnBattleInfo);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_GLOBAL_WAR_PLAYER_RANKING, OnRecKillList);
        MessageDispatcher.Instance().RegeditMsgFunc((int)ProtocolType.SC_NOTIFY_GLOBAL_WAR_BATTLE_RLT, OnBattleOver);
    }

    // The roads and fighting spots of the map are the guild war's; only the war state differs.
    public PathData GetPath(int iSrcID, int iDstID)
    {
        return Singleton<SYSGuildBattleSystem>.Instance().GetPath(iSrcID, iDstID);
    }

    public BattlePair GetBattlePos(int from, int to, int id)
    {
        return Singleton<SYSGuildBattleSystem>.Instance().GetBattlePos(from, to, id);
    }

    public Vector3 GetPlacePos(int iPlace)
    {
        return Singleton<SYSGuildBattleSystem>.Instance().GetPlacePos(iPlace);
    }

    /// <summary>
    /// Adds the player or updates it in place; csvids keeps the caller's list rather than a copy.
    /// </summary>
    public void SetPlayer(int id, string name, int zhanli, List<int> csvids)
    {
        PlayerInfo player = null;
        if (!m_kPlayers.TryGetValue(id, out player))
        {
            player = new PlayerInfo();
            m_kPlayers.Add(id, player);
        }
        player.id = id;
        player.name = name;
        player.zhanli = zhanli;
        player.csvids = csvids;
    }

    public PlayerInfo GetPlayer(int id)
    {
        PlayerInfo pi = null;
        m_kPlayers.TryGetValue(id, out pi);
        return pi;
    }

    public T_BattleWarriorData GetWarriorData(int iID)
    {
        T_BattleWarriorData pData = null;
        m_kWarriors.TryGetValue(iID, out pData);
        return pData;
    }

    /// <summary>
    /// With no id given, the city id from SYSGuildAndGlobleInterface is used; unknown ids return
    /// null.
    /// </summary>
    public T_SYSBuildingData GetBuildingData(int iCityID = -1)
    {
        T_SYSBuildingData pData = null;
        if (iCityID == -1)
            iCityID = Singleton<SYSGuildAndGlobleInterface>.Instance().m_iCityID;
        m_kBuildInfoList.TryGetValue(iCityID, out pData);
        return pData;
    }

    /// <summary>
    /// Requests war info unless a winner is already known, and enters the war scene if not already
    /// in battle.
    /// </summary>
    public void ReEntryWar()
    {
        if (m_iTeamIDWin == 0)
        {
            Game.Instance().GetNetMsgSender().Send(new GameEvent(), ProtocolType.CS_REQ_GLOBAL_WAR_INFO);
        }
        if (!m_bInBattle)
        {
            Singleton<SYSGuildAndGlobleInterface>.Instance().m_eCurrentView = EViewType.EVT_None;
            m_bInBattle = true;
            Singleton<SYSGuildAndGlobleInterface>.Instance().isInGuildBattle = false;
            Game.Instance().LoadScene(ELevel.LVL_Guild_Battle, true, false, 1);
        }
    }

    /// <summary>
    /// Full rebuild from the stored war info: buildings, warriors and focus cities are replaced and
    /// per-player values reset. Nothing happens when no info is stored.
    /// </summary>
    public void OnGlobalWarInfo()
    {
        SCGlobalWarInfo msg = PlayerData.Instance().GetDataObject<SCGlobalWarInfo>(DataTypeIndex.DTI_GlobalWarInfo);
        if (msg == null)
            return;
        m_bFightingWhenEnter = false;
        m_iTeamIDWin = 0;
        m_ePreviewPath = EGuideState.Over;
        m_iDefenceCity = 0;
        m_iMyCityID = msg.cur_building_id;
        m_iGlobalTitle = (int)msg.room_title;
        if (msg.player_info != null)
        {
            m_iMyTeamID = msg.player_info.room_id;
            m_iMyKillCount = msg.player_info.win_count;
            m_iMyBattleCount = msg.player_info.battle_count;
            m_iBuyCount = msg.player_info.buy_battle_count;
            m_iRoundContribution = msg.player_info.round_contribution;
            m_iTired = msg.player_info.tired_layer;
            m_iServerIDRed = msg.player_info.server_id;
        }
        // Team ids must be set before the buildings and players below, because scoring and member
        // counts compare against them.
        if (msg.pair_info != null)
        {
            m_iTeamIDRed = msg.pair_info.room_info_a != null ? msg.pair_info.room_info_a.room_id : 0;
            m_iTeamIDBlue = msg.pair_info.room_info_b != null ? msg.pair_info.room_info_b.room_id : 0;
            m_iStage = msg.pair_info.stage_idx;
            m_iStageEndTime = msg.pair_info.stage_end_time;
        }
        m_kBuildInfoList.Clear();
        if (msg.building_states != null)
        {
            foreach (GlobalWarBuildingStateNode node in msg.building_states)
            {
                // Entries with building id 0 are skipped.
                if (node.building_id == 0)
                    continue;
                T_SYSBuildingData pData = new T_SYSBuildingData(node.building_id);
                pData.SetBuildingStateNode(node);
                m_kBuildInfoList[(int)node.building_id] = pData;
            }
            // Points are recomputed only when building states came; with none the list is left
            // empty but the old points remain.
            _RefreshWarData();
        }
        // self_state sets the target first; a player state for this player below overwrites it,
        // and m_iMyCityID, through _UpdateWarrior.
        m_iTargetBuilding = 0;
        if (msg.self_state != null && msg.self_state.state == (uint)EActionStateType.EAST_Move)
        {
            m_iTargetBuilding = msg.self_state.to_building_id;
        }
        m_kWarriors.Clear();
        m_iTotalMemberRed = 0;
        m_iTotalMemberBlue = 0;
        if (msg.player_states != null)
        {
            foreach (GlobalWarPlayerState node in msg.player_states)
            {
                _UpdateWarrior(node);
                // A room that matches neither side is counted on no side.
                if (node.room_id == m_iTeamIDRed)
                    m_iTotalMemberRed++;
                else if (node.room_id == m_iTeamIDBlue)
                    m_iTotalMemberBlue++;
                if (node.player_id == PlayerData.Instance().GetPlayerID())
                {
                    m_bFightingWhenEnter = node.state == (uint)EActionStateType.EAST_Fight;
                }
            }
        }
        m_lFocusCity.Clear();
        // The command is kept only when its age on the server clock is under CmdValidTime.
        if (msg.cmd != null && (int)Singleton<UT_TimeSystem>.Instance().GetServerTime() - (int)msg.cmd.send_time < CmdValidTime)
        {
            m_lFocusCity.Add(msg.cmd.building_id);
        }
        // The scene loads only on first entry, after SYSGuildAndGlobleInterface is switched out of
        // guild-battle mode.
        m_nBattleDirty++;
        if (!m_bInBattle)
        {
            m_bInBattle = true;
            Singleton<SYSGuildAndGlobleInterface>.Instance().m_eCurrentView = EViewType.EVT_None;
            Singleton<SYSGuildAndGlobleInterface>.Instance().isInGuildBattle = false;
            Game.Instance().LoadScene(ELevel.LVL_Guild_Battle, true, false, 1);
        }
    }

    /// <summary>
    /// Keeps one warrior per player; the player's own state also sets the city, target, fatigue
    /// and counts the screens read.
    /// </summary>
    private void _UpdateWarrior(GlobalWarPlayerState node)
    {
        T_BattleWarriorData pData = GetWarriorData((int)node.player_id);
        if (pData == null)
        {
            pData = new T_BattleWarriorData();
            m_kWarriors[(int)node.player_id] = pData;
        }
        pData.m_iID = node.player_id;
        pData.m_iGuildID = node.room_id;
        pData.m_iState = (int)node.state;
        // Same server-clock timer as in GlobalBattleWarriorData: a left time of 5030 at server
        // time 5000 ends 30 seconds after Time.time.
        pData.m_fEndTime = Time.time + ((int)node.state_left_time - (int)Singleton<UT_TimeSystem>.Instance().GetServerTime());
        pData.m_iFromBuilding = (int)node.from_building_id;
        pData.m_iToBuilding = (int)node.to_building_id;
        pData.m_iFighting = (int)node.fighting;
        // Only this player's own state updates the per-player fields below.
        if (node.player_id != PlayerData.Instance().GetPlayerID())
            return;
        m_iMyCityID = node.from_building_id == node.to_building_id ? node.from_building_id : 0;
        m_iTired = node.tired_layer;
        m_iTargetBuilding = node.state == (uint)EActionStateType.EAST_Move ? node.to_building_id : 0;
        m_iBuyCount = node.buy_battle_count;
        m_iMyBattleCount = node.battle_count;
        m_iRoundContribution = node.round_contribution;
        m_iMyState = (int)node.state;
        // State 0 counts as staying when both ends match and as moving otherwise; states 2, 4 and
        // any others leave m_eMyStatyType unchanged.
        if (node.state == 0)
            m_eMyStatyType = node.from_building_id == node.to_building_id ? EActionStateType.EAST_Stay : EActionStateType.EAST_Move;
        else if (node.state == 1)
            m_eMyStatyType = EActionStateType.EAST_Fight;
        else if (node.state == 3)
            m_eMyStatyType = EActionStateType.EAST_Fight_City;
    }

    /// <summary>
    /// Sums the CSV score of each building owned by a side: red owning buildings worth 10 and 20
    /// gives m_iPointRed 30. Buildings missing from the CSV add nothing, and a side id of 0 never
    /// matches.
    /// </summary>
    private void _RefreshWarData()
    {
        int iRed = 0;
        int iBlue = 0;
        foreach (T_SYSBuildingData buildingData in m_kBuildInfoList.Values)
        {
            CSVGlobalWarBuildings.Item data = CSVGlobalWarBuildings.Instance().GetItem((int)buildingData.m_iID);
            if (data == null)
                continue;
            if (m_iTeamIDRed != 0 && buildingData.m_iOwnerID == m_iTeamIDRed)
                iRed += data.nScore;
            else if (m_iTeamIDBlue != 0 && buildingData.m_iOwnerID == m_iTeamIDBlue)
                iBlue += data.nScore;
        }
        m_iPointRed = iRed;
        m_iPointBlue = iBlue;
    }

    /// <summary>
    /// The players and duels of one building go into its existing entry; a building not in the list
    /// is not added, but the counter is bumped anyway.
    /// </summary>
    public void OnViewBuildingInfo()
    {
        SCGlobalWarViewBuilding info = PlayerData.Instance().GetDataObject<SCGlobalWarViewBuilding>(DataTypeIndex.DTI_GlobalWarBuildingView);
        if (info == null || info.building_state == null)
            return;
        T_SYSBuildingData pData = null;
        if (m_kBuildInfoList.TryGetValue((int)info.building_state.building_id, out pData) && pData != null)
        {
            pData.SetBuildPlayers(new T_SCViewBuilding(info));
        }
        m_nBattleDirty++;
    }

    /// <summary>
    /// Only known buildings are updated and unknown ids are ignored; points are recomputed
    /// afterwards because owners may have changed.
    /// </summary>
    public void OnNotifyBuildingState()
    {
        SCGlobalWarNotifyBuildingState info = PlayerData.Instance().GetDataObject<SCGlobalWarNotifyBuildingState>(DataTypeIndex.DTI_GlobalWarBuildingState);
        if (info == null || info.state_info == null)
            return;
        T_SYSBuildingData pData = null;
        foreach (GlobalWarBuildingStateNode node in info.state_info)
        {
            if (m_kBuildInfoList.TryGetValue((int)node.building_id, out pData) && pData != null)
            {
                pData.SetBuildingStateNode(node);
            }
        }
        _RefreshWarData();
        m_nBattleDirty++;
    }

    /// <summary>
    /// Creates or updates warriors; the member totals from the war info are not changed here.
    /// </summary>
    public void OnNotifyPlayerState()
    {
        SCGlobalWarNotifyPlayerState info = PlayerData.Instance().GetDataObject<SCGlobalWarNotifyPlayerState>(DataTypeIndex.DTI_GlobalWarPlayerState);
        if (info == null || info.player_state == null)
            return;
        foreach (GlobalWarPlayerState node in info.player_state)
        {
            _UpdateWarrior(node);
        }
        m_nBattleDirty++;
    }

    public void OnNotifyWarStage()
    {
        SCGlobalWarNotifyStage info = PlayerData.Instance().GetDataObject<SCGlobalWarNotifyStage>(DataTypeIndex.DTI_GlobalWarStage);
        if (info == null)
            return;
        m_iStage = info.stage_idx;
        m_iStageEndTime = info.stage_end_time;
        m_nBattleDirty++;
    }

    /// <summary>
    /// Focus entries are appended, so repeated commands can list a city more than once. The title
    /// notice is queued even when the command is past CmdValidTime.
    /// </summary>
    public void OnNotifyCmd()
    {
        SCGlobalWarMasterCmd info = PlayerData.Instance().GetDataObject<SCGlobalWarMasterCmd>(DataTypeIndex.DTI_GlobalWarCmd);
        if (info == null || info.cmd == null)
            return;
        if ((int)Singleton<UT_TimeSystem>.Instance().GetServerTime() - (int)info.cmd.send_time < CmdValidTime)
        {
            m_lFocusCity.Add(info.cmd.building_id);
        }
        m_fLastCmdTime = m_fCmdTime;
        T_SYSBuildingData pBD = GetBuildingData((int)info.cmd.building_id);
        // A city owned by this player's team is announced as a defence, any other city as an
        // attack.
        string strTitle = (pBD != null && pBD.m_iOwnerID == m_iMyTeamID) ? ConstString.UI_GuildWar_Defence : ConstString.UI_GuildWar_ActFight;
        AddTitleNotice(string.Format(ConstString.UI_GuildWar_Focus, strTitle, GetCityName(info.cmd.building_id)));
    }

    /// <summary>
    /// Team chat sends the global-war clear request; any other type sends the guild-war request
    /// with the guild id and real server id.
    /// </summary>
    public void OnReqClearDebuff(EChatMsgType eType)
    {
        if (eType == EChatMsgType.CMT_Team)
        {
            SSReqGlobalWarCLearTiredLayer msg = new SSReqGlobalWarCLearTiredLayer();
            msg.player_id = PlayerData.Instance().GetPlayerID();
            Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_REQ_GLOBAL_CLEAR_TIRED_LAYER);
        }
        else
        {
            SSReqClearTiredLayer msg = new SSReqClearTiredLayer();
            msg.player_id = PlayerData.Instance().GetPlayerID();
            msg.guild_id = Singleton<SYSGuildBattleSystem>.Instance().m_iMyGuildID;
            msg.server_id = (uint)SYSServerSystem.Instance().GetRealServerID();
            Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_REQ_CLEAR_TIRED_LAYER);
        }
    }

    /// <summary>
    /// Sends nothing unless both room ids are nonzero.
    /// </summary>
    public void RequestFeed(uint iRedID, uint iBlueID)
    {
        if (iRedID == 0 || iBlueID == 0)
            return;
        CSReqGlobalWarBattleFeed msg = new CSReqGlobalWarBattleFeed();
        msg.room_id_a = iRedID;
        msg.room_id_b = iBlueID;
        Game.Instance().GetNetMsgSender().Send(msg, ProtocolType.CS_REQ_GLOBAL_WAR_BATTLE_FEED);
    }

    /// <summary>
    /// Replaces the cached feed, which readers get through GetBattleFeed.
    /// </summary>
    private void OnBattleFeed(int iMsgType, MemoryStream kStream)
    {
        SCGlobalWarBattleFeed pData = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCGlobalWarBattleFeed)) as SCGlobalWarBattleFeed;
        if (pData == null)
            return;
        m_kBattleFeed = new T_SCBattleFeed(pData);
        m_nFeedDirty++;
    }

    /// <summary>
    /// A kill or loss goes to the kill notices, anything else to the title notices; a reward for
    /// this player is kept for the result screen.
    /// </summary>
    private void OnBattleInfo(int iMsgType, MemoryStream kStream)
    {
        SCGlobalWarBattleFeed pData = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCGlobalWarBattleFeed)) as SCGlobalWarBattleFeed;
        if (pData == null || pData.feeds == null || pData.feeds.Count <= 0)
            return;
        // Only the first feed of the message is used.
        T_BattleFeed kFeed = new T_BattleFeed(pData.feeds[0]);
        if (kFeed.op_type == (uint)EGWBattleFeed.EGBF_Kill)
        {
            AddNoticeKillInfo(string.Format(ConstString.UI_GlobalWar_Info_1, kFeed.name_1, kFeed.name_2, kFeed.extra_data.ToString()));
        }
        else if (kFeed.op_type == (uint)EGWBattleFeed.EGBF_Lost)
        {
            AddNoticeKillInfo(string.Format(ConstString.UI_GlobalWar_Info_2, kFeed.name_1, kFeed.name_2, kFeed.name_2));
        }
        else if (kFeed.op_type == (uint)EGWBattleFeed.EGBF_OccupySuccess)
        {
            AddTitleNotice(string.Format(ConstString.UI_GuildWar_Occupy, GetCityName(kFeed.extra_data)));
        }
        // A nonzero extra_data_1 aimed at this player's id counts as a reward; it records the
        // current m_iRoundContribution.
        if (kFeed.extra_data_1 > 0 && kFeed.extra_data_2 == PlayerData.Instance().GetPlayerID())
        {
            T_RewardFeedData rewardData = new T_RewardFeedData();
            rewardData.round_contribute = m_iRoundContribution;
            rewardData.reward_value = kFeed.extra_data_1;
            rewardData.feedType = kFeed.op_type;
            m_kRewardFeedDataList.Add(rewardData);
        }
    }

    /// <summary>
    /// Replaces the cached ranking; GetKillRank returns null until the first reply.
    /// </summary>
    private void OnRecKillList(int iMsgType, MemoryStream kStream)
    {
        SCGlobalWarPlayerRanking pData = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCGlobalWarPlayerRanking)) as SCGlobalWarPlayerRanking;
        if (pData == null)
            return;
        m_kKillRank = new T_PlayerRanking(pData);
    }

    private void OnBattleOver(int iMsgType, MemoryStream kStream)
    {
        SCGlobalWarNotifyBattleRlt pData = NetReciever.m_kSerializer.Deserialize(kStream, null, typeof(SCGlobalWarNotifyBattleRlt)) as SCGlobalWarNotifyBattleRlt;
        if (pData == null)
            return;
        // A result whose winner is neither known room is dropped.
        if (m_iTeamIDRed != pData.room_id_winner && m_iTeamIDBlue != pData.room_id_winner)
            return;
        // Per-war player state is reset and the winner stored, which also stops ReEntryWar from
        // requesting info.
        m_bKicked = false;
        m_kRewardFeedDataList.Clear();
        m_iMyBattleCount = 0;
        m_iTired = 0;
        m_iTargetBuilding = 0;
        m_lFocusCity.Clear();
        m_eMyStatyType = EActionStateType.EAST_None;
        m_iTeamIDWin = pData.room_id_winner;
        m_nBattleDirty++;
    }

    public T_SCBattleFeed GetBattleFeed()
    {
        return m_kBattleFeed;
    }

    public T_PlayerRanking GetKillRank()
    {
        return m_kKillRank;
    }

    /// <summary>
    /// Sums the player counts kept per building for one side: a team that is red in two buildings
    /// with 3 and 4 players returns 7. A side id of 0 matches buildings that have no side set.
    /// </summary>
    public int GetAliveCount(EGuildType type)
    {
        uint nTeamId = type == EGuildType.EGT_RED ? m_iTeamIDRed : m_iTeamIDBlue;
        int iCount = 0;
        foreach (T_SYSBuildingData d in m_kBuildInfoList.Values)
        {
            if (d.m_iIDRed == nTeamId)
                iCount += d.m_iGuildPlayerCountRed;
            else if (d.m_iIDBlue == nTeamId)
                iCount += d.m_iGuildPlayerCountBlue;
        }
        return iCount;
    }

    /// <summary>
    /// Any team other than blue counts as red; when both ids are 0 the player counts as blue.
    /// </summary>
    public EGuildType GetMySide()
    {
        return m_iMyTeamID == m_iTeamIDBlue ? EGuildType.EGT_BLUE : EGuildType.EGT_RED;
    }

    /// <summary>
    /// True only for a nonzero team that is one of the two sides.
    /// </summary>
    public bool GetJoin()
    {
        return m_iMyTeamID != 0 && (m_iMyTeamID == m_iTeamIDRed || m_iMyTeamID == m_iTeamIDBlue);
    }

    /// <summary>
    /// Returns an empty string for unknown ids, whereas GetBuildName returns null.
    /// </summary>
    public string GetCityName(uint nId)
    {
        CSVGlobalWarBuildings.Item pData = CSVGlobalWarBuildings.Instance().GetItem((int)nId);
        return pData != null ? pData.strName : string.Empty;
    }

    public string GetBuildName(int id)
    {
        CSVGlobalWarBuildings.Item pData = CSVGlobalWarBuildings.Instance().GetItem(id);
        return pData != null ? pData.strName : null;
    }

    public void ClearNotice()
    {
        m_kNoticeTitle.Clear();
        m_kNoticeKillInfo.Clear();
    }

    /// <summary>
    /// Takes the oldest title notice, or an empty string when none is queued.
    /// </summary>
    public string GetTitleNotice()
    {
        if (m_kNoticeTitle.Count <= 0)
            return string.Empty;
        string strInfo = m_kNoticeTitle[0];
        m_kNoticeTitle.RemoveAt(0);
        return strInfo;
    }

    /// <summary>
    /// Takes the oldest kill notice in the same way.
    /// </summary>
    public string GetNoticeKillInfo()
    {
        if (m_kNoticeKillInfo.Count <= 0)
            return string.Empty;
        string strInfo = m_kNoticeKillInfo[0];
        m_kNoticeKillInfo.RemoveAt(0);
        return strInfo;
    }

    /// <summary>
    /// Null or empty text is never queued, so an empty string from the getters always means the
    /// queue is empty.
    /// </summary>
    private void AddTitleNotice(string strText)
    {
        if (!string.IsNullOrEmpty(strText))
            m_kNoticeTitle.Add(strText);
    }

    private void AddNoticeKillInfo(string strText)
    {
        if (!string.IsNullOrEmpty(strText))
            m_kNoticeKillInfo.Add(strText);
    }
}
