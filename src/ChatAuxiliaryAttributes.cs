/*
 * Inspector-tunable layout numbers for chat entries: vertical spacing for text, voice and system
 * messages, bubble padding, text start offset, voice icon size, and a minimum voice width.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChatAuxiliaryAttributes : MonoBehaviour
{
    [Header("文本聊天间距偏移")]
    public float m_textOffset = 70.0f;
    [Header("语音聊天间距偏移")]
    public float m_voiceOffset = 80.0f;
    [Header("系统聊天间距偏移")]
    public float m_systemOffset = 20.0f;
    [Header("文本聊天气泡大小偏移")]
    public Vector2 m_bubbleSize = new Vector2(30, 30);
    [Header("文本聊天文本的起始位置")]
    public Vector2 m_contentPos = new Vector2(20, 30);
    [Header("语音图标的大小")]
    public float m_voiceIconY = 40.0f;
    public float m_voiceMinWidth = 70.0f;
}
