/*
 * Runs a queued action a server-given number of times, at most two per frame. The count is read
 * from the shared BinaryStreamReader on the first Execute, and IsFinish reports done once it
 * reaches zero.
 */
using System;
using DataTable;
namespace Tower
{
    /// <summary>
    /// 阶段3:服务器主消息中“实体”对象特殊处理
    ///【 -将服务器“主消息”中的同操作命令用分散执行技术进行分散优化 - 】
    /// </summary>
    class CRemoveSameScreenSeparateCmd : CSeparateCommand
    {
        private int mLen = -1;
        public CRemoveSameScreenSeparateCmd()
        {
        }
        public  override void FakeCtr(IParam param)
        {
            base.FakeCtr(param);
            // -1 marks the count as unread, so a pooled instance reads a fresh count.
            mLen = -1;
        }

        private static int MAX_COUNT_PRE_FRAME = 2; 
        public override void Execute()
        {
            if (mLen == -1)
            {
                mLen = BinaryStreamReader.Singleton.ReadInt32();
            }

            // A count of 5 runs 2, 2, then 1 times over three Execute calls.
            int count = Math.Min(mLen, MAX_COUNT_PRE_FRAME);

            for (int i = 0; i < count ; i++)
            {
                base.Execute();
                mLen--;
            }
        }

        public override bool IsFinish()
        {
            return mLen == 0;
        }
    }
}
