/*
 * Holds one received chat message as a stored list entry.
 */
using UnityEngine;

public class ChatCellData {
    public socket_struct.S2CStructTalkMessage chat;
    public ChatCellData(socket_struct.S2CStructTalkMessage chat) {
        this.chat = chat;
    }
}
