/*
 * Holds application-wide static Hashtable fields. Nothing in this class assigns them, so each
 * starts null until other code sets it.
 */
using System.Collections;

internal class Sdomain
{
    internal static Hashtable Iplist;
    internal static Hashtable ChinaIplist;
    internal static Hashtable IplistAll;
    internal static Hashtable Webservice_Iplist;
    internal static Hashtable NET_Iplist;
    internal static Hashtable Shopvotelist;
    internal static Hashtable taenglist;
    internal static Hashtable eb_CType;
}
