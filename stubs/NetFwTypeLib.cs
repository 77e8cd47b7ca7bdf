// Stand-in for the COM interop of the Windows firewall (NetFwTypeLib), compiled only off Windows.
// It declares just what frmMain.CreateRule names; no class implements it, so there the COM
// activation by ProgID fails and CreateRule shows its own error box, as on a host without that
// firewall.
namespace NetFwTypeLib
{
    public enum NET_FW_ACTION_ { NET_FW_ACTION_ALLOW = 1 }

    public enum NET_FW_RULE_DIRECTION_ { NET_FW_RULE_DIR_IN = 1 }

    public enum NET_FW_IP_PROTOCOL_ { NET_FW_IP_PROTOCOL_UDP = 17 }

    public interface INetFwRule
    {
        NET_FW_ACTION_ Action { set; }
        string Description { set; }
        NET_FW_RULE_DIRECTION_ Direction { set; }
        bool Enabled { set; }
        string Name { set; }
        string Grouping { set; }
        string ApplicationName { set; }
    }

    public interface INetFwRules
    {
        void Add(INetFwRule rule);
    }

    public interface INetFwPolicy2
    {
        INetFwRules Rules { get; }
    }
}
