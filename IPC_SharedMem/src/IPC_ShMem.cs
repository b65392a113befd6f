/*
 * Wraps a named memory-mapped region and a named mutex so two processes can exchange one request
 * and one answer, each an Int32 ID plus a string of at most 128 chars, at fixed offsets from
 * ShmemPosDefine. A subclass first calls PrepareMemoryMutex, then sets mem and acc. The Srv_ and
 * Cli_ helpers read or write raw fields without locking, so callers wrap them in LockMem and
 * UnlockMem. Dispose releases the accessor, file and mutex only once.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.Threading;

namespace IPC_SharedMem
{
    public class IPC_ShMem : IDisposable
    {
        protected MemoryMappedFile mem;
        protected MemoryMappedViewAccessor acc;
        protected Mutex mtx;

        /// <summary>
        /// Set only when PrepareMemoryMutex creates the mutex; a later call with another name
        /// leaves both the name and the mutex as they were.
        /// </summary>
        public string MemoryName;

        #region IDisposable Support
        private bool disposedValue = false; // 重複する呼び出しを検出するには

        /// <summary>
        /// Disposes the accessor before the mapped file it views, then the mutex, and nulls all
        /// three so IsOpen reports false afterwards; the disposing flag is not consulted, and
        /// repeat calls do nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (acc != null)
                {
                    acc.Dispose();
                }

                if (mem != null)
                {
                    mem.Dispose();
                }

                if (mtx != null)
                {
                    mtx.Dispose();
                }

                acc = null;
                mem = null;
                mtx = null;

                disposedValue = true;
            }
        }

        // このコードは、破棄可能なパターンを正しく実装できるように追加されました。
        public void Dispose()
        {
            // このコードを変更しないでください。クリーンアップ コードを上の Dispose(bool disposing) に記述します。
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        /// <summary>
        /// The mutex name is memoryName plus "_MUTEX", so a client and server using the same memory
        /// name share one lock; the Mutex constructor opens it if another process already made it.
        /// Returns true whenever a mutex exists, including one from an earlier call.
        /// </summary>
        public bool PrepareMemoryMutex(string memoryName)
        {
            if (mtx == null)
            {
                this.MemoryName = memoryName;
                mtx = new Mutex(false, memoryName + "_MUTEX");
            }
            return (null != mtx);
        }
        public bool IsOpen()
        {
            return (null != mem);
        }
        /// <summary>
        /// Copies all MemorySize bytes (532) while holding the lock, so the copy never mixes parts
        /// of two writes made by lock-holding callers.
        /// </summary>
        public Byte[] GetSnapshot()
        {
            LockMem();
            try
            {
                byte[] bs = new byte[ShmemPosDefine.MemorySize];
                this.acc.ReadArray(0, bs, 0, bs.Length);

                return bs;
            }
            finally
            {
                UnlockMem();
            }
        }
        /// <summary>
        /// The Srv_ and Cli_ helpers take no lock; callers must hold it so a length and its text
        /// are read or written together.
        /// </summary>
        protected Int32 Srv_GetReqID()
        {
            return this.acc.ReadInt32(ShmemPosDefine.Pos_ReqID);
        }
        protected Int32 Srv_GetReqStrLen()
        {
            int len = this.acc.ReadInt32(ShmemPosDefine.Pos_ReqStrLen);
            // STR_MAX_LEN counts bytes; with two-byte chars the cap is 256 / 2 = 128 chars, so a
            // stored length of 129 throws here.
            if (len > ShmemPosDefine.STR_MAX_LEN / sizeof(char))
            {
                throw new Exception("Srv_GetReqStrLen() 共有メモリ 文字列長エラー");
            }
            return len;
        }
        protected String Srv_GetReqStr()
        {
            // Reads exactly the stored count of chars from the request text field; bytes past that
            // count are ignored.
            char[] buff = new char[Srv_GetReqStrLen()];
            this.acc.ReadArray(ShmemPosDefine.Pos_ReqStr, buff, 0, buff.Length);

            return new String(buff);
        }

        protected void Srv_SetAnsStr(String ans)
        {
            // The length is checked before anything is written, so an oversized answer leaves the
            // memory unchanged.
            char[] charArray = ans.ToCharArray();
            if (charArray.Length > ShmemPosDefine.STR_MAX_LEN / sizeof(char))
            {
                throw new Exception("Srv_SetAnsStr() 共有メモリ 文字列長エラー");
            }
            this.acc.Write(ShmemPosDefine.Pos_AnsStrLen, charArray.Length);
            this.acc.WriteArray(ShmemPosDefine.Pos_AnsStr, charArray, 0, charArray.Length);
        }
        protected void Srv_SetAnsID(Int32 ans_id)
        {
            this.acc.Write(ShmemPosDefine.Pos_AnsID, ans_id);
        }
        /// <summary>
        /// Writes the text before the ID, so the answer ID, which the client compares to spot new
        /// answers, changes last.
        /// </summary>
        protected void Srv_SetAns(Int32 ans_id, String ans)
        {
            Srv_SetAnsStr(ans);
            Srv_SetAnsID(ans_id);
        }

        protected void Cli_SetReqID(Int32 req_id)
        {
            this.acc.Write(ShmemPosDefine.Pos_ReqID, req_id);
        }
        /// <summary>
        /// Same cap as Srv_SetAnsStr: a 129-char request throws before any write.
        /// </summary>
        protected void Cli_SetReqStr(String req)
        {
            char[] charArray = req.ToCharArray();

            if (charArray.Length > ShmemPosDefine.STR_MAX_LEN / sizeof(char))
            {
                throw new Exception("Cli_SetReqStr() 共有メモリ 文字列長エラー");
            }

            this.acc.Write(ShmemPosDefine.Pos_ReqStrLen, charArray.Length);
            this.acc.WriteArray(ShmemPosDefine.Pos_ReqStr, charArray, 0, charArray.Length);
        }
        /// <summary>
        /// Text first and ID last, in the same order as Srv_SetAns.
        /// </summary>
        protected void Cli_SetReq(Int32 req_id, String req)
        {
            Cli_SetReqStr(req);
            Cli_SetReqID(req_id);
        }

        protected Int32 Cli_GetAnsID()
        {
            return this.acc.ReadInt32(ShmemPosDefine.Pos_AnsID);
        }
        protected Int32 Cli_GetAnsStrLen()
        {
            int len = this.acc.ReadInt32(ShmemPosDefine.Pos_AnsStrLen);
            if (len > ShmemPosDefine.STR_MAX_LEN / sizeof(char))
            {
                throw new Exception("Cli_GetAnsStrLen() 共有メモリ 文字列長エラー");
            }
            return len;
        }
        protected String Cli_GetAnsStr()
        {
            char[] buff = new char[Cli_GetAnsStrLen()];
            this.acc.ReadArray(ShmemPosDefine.Pos_AnsStr, buff, 0, buff.Length);

            return new String(buff);
        }

        /// <summary>
        /// WaitOne blocks with no timeout; each LockMem must be paired with UnlockMem on the same
        /// thread, because a mutex is owned by the thread that acquired it.
        /// </summary>
        protected void LockMem()
        {
            this.mtx.WaitOne();
        }
        protected void UnlockMem()
        {
            this.mtx.ReleaseMutex();
        }

    }
}
