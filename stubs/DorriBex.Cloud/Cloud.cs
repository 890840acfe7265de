// Part of the cloud stand-in (see Program.cs): what it knows of each device, and the settings file.
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using NodaTime;
using Org.BouncyCastle.Crypto.Parameters;
using DorriBex.Common.EncryptionLib.Providers;
using DorriBex.Common.TransportLib.Serialization;
using DorriBex.Common.ZduLib.Enumerations;
using DorriBex.Common.ZduLib.Messages;
using DorriBex.Common.ZIULib.Enumerations;
using DorriBex.Common.ZIULib.Messages.DataV1;
using ZiuSetting = DorriBex.Common.ZIULib.Messages.SettingSyncDetail;
using ZduSetting = DorriBex.Common.ZduLib.Messages.SettingSyncDetail;

namespace DorriBex.Cloud;

/// <summary>
/// A device, named by the codes it sends in its headers: `ziu-{InterfaceCode}` (002),
/// `ziu-{SiteCode}-{InterfaceCode}` (004), `zdu-{SiteCode}-{DoorCode}` (012). The same codes are its
/// key obfuscation (Xor with the site code, then with the interface or door code).
/// </summary>
public class Device
{
    public string Id;
    public uint? SiteCode;
    public ushort UnitCode;
    public string HostHash;
    [JsonIgnore] public RsaKeyParameters PublicKey;
    [JsonIgnore] public string IotKey = Convert.ToBase64String(RandomNumberGenerator.GetBytes(32));
    public DateTime Provisioned, LastSeen;
    public Dictionary<string, List<object>> Pushed = new();
    [JsonIgnore] public Dictionary<string, List<ObjectHashSyncDetail>> Hashes = new();
    [JsonIgnore] public HashSet<string> HashSeen = new();
    public List<object> Sent = new();
    public List<string> Logs = new();

    public static Device FromHeaders(IHeaderDictionary h)
    {
        string site = h["X-SiteCode"], iface = h["X-InterfaceCode"], door = h["X-DoorCode"];
        uint siteCode = 0;
        if (!ushort.TryParse(string.IsNullOrEmpty(door) ? iface : door, out var unit) || (!string.IsNullOrEmpty(site) && !uint.TryParse(site, out siteCode)))
            return null;
        var id = !string.IsNullOrEmpty(door) ? $"zdu-{site}-{door}" : !string.IsNullOrEmpty(site) ? $"ziu-{site}-{iface}" : $"ziu-{iface}";
        return new Device { Id = id, SiteCode = string.IsNullOrEmpty(site) ? null : siteCode, UnitCode = unit };
    }

    public byte[] Obfuscate(byte[] bytes)
    {
        var xor = new ObfusticationProvider();
        if (SiteCode.HasValue) bytes = xor.Xor(bytes, SiteCode.Value);
        return xor.Xor(bytes, UnitCode);
    }

    public string IotConnection(int hubPort) => $"HostName=127.0.0.1:{hubPort};DeviceId={Id};SharedAccessKey={IotKey};UseTls=false";

    public void Keep(string list, System.Collections.IEnumerable items)
    {
        var kept = items.Cast<object>().ToList();
        if (kept.Count == 0) return;
        if (!Pushed.TryGetValue(list, out var all)) Pushed[list] = all = new List<object>();
        all.AddRange(kept);
    }

    /// <summary>Hashes of pushed records, answered by the hash syncs; each new one takes the next level.</summary>
    public void KeepHashes(string kind, IEnumerable<(string Hash, Instant Instant)> items)
    {
        foreach (var x in items.Where(x => !string.IsNullOrEmpty(x.Hash) && HashSeen.Add(kind + x.Hash)))
            (Hashes.TryGetValue(kind, out var all) ? all : Hashes[kind] = new List<ObjectHashSyncDetail>()).Add(new ObjectHashSyncDetail { Hash = x.Hash, Instant = x.Instant, SyncLevel = (ulong)HashSeen.Count });
    }

    public object Summary(bool connected) => new
    {
        Id, SiteCode, UnitCode, HostHash, Provisioned, LastSeen, HubConnected = connected,
        Pushed = Pushed.ToDictionary(x => x.Key, x => x.Value.Count),
        Hashes = Hashes.ToDictionary(x => x.Key, x => x.Value.Count),
        Sent, Logs,
    };
}

/// <summary>
/// One device's entry in the settings file. Settings name a ZiuSettingEnum member (ziu-*) or a
/// ZduSettingEnum member (zdu-*); a value may be any JSON (an object, e.g. the site mappings, is
/// sent as its JSON text). The Zdu lists are 010's sync details as they travel.
/// </summary>
public class DeviceLists
{
    public class Entry { public string Setting; public string Key; public JToken Value; public bool Deleted; }

    public List<Entry> Settings = new();
    public List<AccessSyncDetail> Access = new();
    public List<AccessDenySyncDetail> AccessDeny = new();
    public List<AccessTemporarySyncDetail> AccessTemporary = new();
    public List<PresenceSettingSyncDetail> PresenceSettings = new();
    public List<PresenceSyncDetail> Presences = new();
    [JsonIgnore] public List<ZiuSetting> ZiuSettings = new();
    [JsonIgnore] public List<ZduSetting> ZduSettings = new();
}

/// <summary>
/// The settings file, read again when it changes. Every item's sync level is its place in its list
/// plus 1,000,000 per reading, so after an edit the devices take everything again (send them
/// DEV.SetDataChgBO or Zdu.SlowDataChgBO to sync at once). Remove an entry with "Deleted": true.
/// </summary>
public class SettingsFile(string path)
{
    private DateTime _stamp;
    private ulong _generation;
    private Dictionary<string, DeviceLists> _lists = new();

    public DeviceLists For(string deviceId)
    {
        if (path != null && File.GetLastWriteTimeUtc(path) != _stamp)
        {
            try { Load(); }
            catch (Exception ex) { Program.Log($"settings {path} not read, the previous ones stay: {ex.Message}"); _stamp = File.GetLastWriteTimeUtc(path); }
        }
        if (_lists.TryGetValue(deviceId, out var lists)) return lists;
        Program.Log($"{deviceId} has no entry in the settings file: nothing to sync");
        return new DeviceLists();
    }

    public void Load()
    {
        _stamp = File.GetLastWriteTimeUtc(path);
        var lists = new CustomAnonymousSerialization().DeserializeObject<Dictionary<string, DeviceLists>>(File.ReadAllText(path));
        _generation++;
        var now = SystemClock.Instance.GetCurrentInstant();
        foreach (var (id, l) in lists)
        {
            ulong Level(int i) => _generation * 1_000_000 + (ulong)i + 1;
            for (int i = 0; i < l.Settings.Count; i++)
            {
                var e = l.Settings[i];
                var value = e.Value == null ? "" : e.Value.Type == JTokenType.String ? (string)e.Value : e.Value.ToString(Formatting.None);
                if (id.StartsWith("zdu-") && Enum.TryParse<ZduSettingEnum>(e.Setting, out var zdu))
                    l.ZduSettings.Add(new ZduSetting(zdu, ZduValue(e.Setting, value), Level(i)) { Deleted = e.Deleted });
                else if (!id.StartsWith("zdu-") && Enum.TryParse<ZiuSettingEnum>(e.Setting, out var ziu))
                    l.ZiuSettings.Add(new ZiuSetting(ziu, e.Key, value, Level(i)) { Deleted = e.Deleted });
                else
                    Program.Log($"settings: {id}: '{e.Setting}' is no {(id.StartsWith("zdu-") ? "ZduSettingEnum" : "ZiuSettingEnum")} member, left out");
            }
            for (int i = 0; i < l.Access.Count; i++) l.Access[i].SyncLevel = Level(i);
            for (int i = 0; i < l.AccessDeny.Count; i++) l.AccessDeny[i].SyncLevel = Level(i);
            for (int i = 0; i < l.PresenceSettings.Count; i++) l.PresenceSettings[i].SyncLevel = Level(i);
            for (int i = 0; i < l.AccessTemporary.Count; i++)
            {
                var t = l.AccessTemporary[i];
                t.SyncLevel = Level(i);
                // The unit keys temporary grants by Guid: one left out is made from the grant itself.
                if (t.Guid == Guid.Empty) t.Guid = new Guid(MD5.HashData(Encoding.UTF8.GetBytes($"{id}|{t.DorriBexId}|{t.InstantFrom}|{t.InstantTo}")));
            }
            for (int i = 0; i < l.Presences.Count; i++)
            {
                l.Presences[i].SyncLevel = Level(i);
                // The unit takes a presence only when it is newer than the one it holds.
                if (l.Presences[i].Instant == default) l.Presences[i].Instant = now;
            }
        }
        _lists = lists;
        Program.Log($"settings {path} read: " + string.Join(", ", lists.Select(x => x.Key)));
    }

    /// <summary>The door's access and presence types may be given by name; the unit reads a number.</summary>
    private static string ZduValue(string setting, string value)
    {
        var type = setting.StartsWith("DoorAccess") ? typeof(ZduDoorAccessTypeEnum) : setting.StartsWith("DoorPresence") ? typeof(ZduDoorPresenceTypeEnum) : null;
        return type != null && !long.TryParse(value, out _) && Enum.TryParse(type, value, out var named) ? Convert.ToInt64(named).ToString() : value;
    }
}
