/*
 * Reports progress from a background thread to a Windows Forms control: LocalRunProcess posts the
 * stored delegate through BeginInvoke once per step, 50 ms apart, and once more at the end. Fields
 * come from a constructor or from the array given to RunProcess(object).
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace AlvaVo
{
    class WorkerClass
    {
        private ContainerControl _mSender = null;
        private int _mTotalMessages = 0;
        private Delegate _mSenderDelegate = null;

        public WorkerClass() { }

        public WorkerClass(ContainerControl sender, Delegate senderDelegate, int totalMessages)
        {
            _mSender = sender;
            _mSenderDelegate = senderDelegate;
            _mTotalMessages = totalMessages;
        }
        public WorkerClass(ContainerControl sender, Delegate senderDelegate, params object[] list)
        {
            _mSender = sender;
            _mSenderDelegate = senderDelegate;
            _mTotalMessages = (int)list.GetValue(0);
        }

        /// <summary>
        /// Expects an object[] of Form, Delegate and int; any other type in a slot throws
        /// InvalidCastException.
        /// </summary>
        public void RunProcess(object obj)
        {
            Thread.CurrentThread.IsBackground = true;
            object[] list = (object[])obj;
            _mSender = (Form)list[0];
            _mSenderDelegate = (Delegate)list[1];
            _mTotalMessages = (int)list[2];
            LocalRunProcess();
        }
        public void RunProcess()
        {
            Thread.CurrentThread.IsBackground = true;
            LocalRunProcess();
        }
        /// <summary>
        /// The delegate gets (total, step, done): with 3 messages, (3,0,false), (3,1,false),
        /// (3,2,false), then (3,3,true).
        /// </summary>
        private void LocalRunProcess()
        {
            int delayMilliSecs = 50;  
            int i = 0;

            for (i = 0; i < _mTotalMessages; i++)
            {
                Thread.Sleep(delayMilliSecs);  // Works slower then user. (for demo only)

                _mSender.BeginInvoke(_mSenderDelegate, _mTotalMessages, i, false);
            }
            _mSender.BeginInvoke(_mSenderDelegate, _mTotalMessages, i, true);

        } // end of LocalRunProcess

    } // end of WorkerClass class
}
