/*
 * Sorts socket_struct.StructFriend entries for non-generic sorting: online ones first, then higher
 * levels first. Ties return 0. Both arguments must be StructFriend, or the casts throw.
 */
using System;

public class CompareFriedsInfo : System.Collections.IComparer
{
    public int Compare(object arg0, object arg1)
    {
        socket_struct.StructFriend item1 = (socket_struct.StructFriend)arg0;
        socket_struct.StructFriend item2 = (socket_struct.StructFriend)arg1;
        int i_is_online = item1.is_online.CompareTo(item2.is_online);
        int i_level = item1.level.CompareTo(item2.level);
        if (i_is_online != 0)
        {
            return -i_is_online;
        }
        if (i_level != 0)
        {
            return -i_level;
        }
        return 0;
    }
}
