/*
 * Runs a subclass's Run on a thread-pool thread and reports each stage through events. Execute
 * sets 等待执行 on the caller's thread and queues Worker, which raises BeforeRunTask, sets 正在执行, calls
 * Run, sets 任务完成 and raises AfterRunTask. Each Status or Process assignment raises its change
 * event synchronously on the thread that makes it, so Windows Forms handlers are called from pool
 * threads.
 */
using System;
using System.Threading;

namespace QQFightClassLibrary
{
    public abstract class TaskBase
    {
        private Object _Tag;
        /// <summary>
        /// 自定义数据
        /// </summary>
        public Object Tag
        {
            set { _Tag = value; }
            get { return _Tag; }
        }
        private string _TaskName;

        /// <summary>
        ///  任务名称
        /// </summary>
        public string TaskName
        {
            set { _TaskName = value; }
            get { return _TaskName; }
        }

        private float _Process;
        /// <summary>
        /// 任务进度
        /// </summary>
        public float Process
        {
            set
            {
                _Process = value;
                // Fires on every assignment, even when the new value equals the old one.
                if (ProcessChanged != null)
                {
                    ProcessChanged(this, EventArgs.Empty);
                }
            }
            get { return _Process; }
        }

        private TaskStatus _Status;
        /// <summary>
        /// 任务状态
        /// </summary>
        public TaskStatus Status
        {
            set
            {
                _Status = value;
                if (StatusChanged != null)
                {
                    StatusChanged(this, EventArgs.Empty);
                }

            }
            get { return _Status; }
        }

        public event EventHandler<EventArgs> BeforeRunTask;
        public event EventHandler<EventArgs> AfterRunTask;
        public event EventHandler<EventArgs> StatusChanged;
        public event EventHandler<EventArgs> ProcessChanged;


        static TaskBase()
        {
            // Runs once, before TaskBase is first used, and sets process-wide pool caps of 100
            // worker and 50 completion-port threads; ThreadPool ignores the call and returns false
            // if either is below the processor count.
            ThreadPool.SetMaxThreads(100, 50);
        }

        /// <summary>
        /// 执行任务
        /// </summary>
        public void Execute()
        {
            Status = TaskStatus.等待执行;
            // Returns at once; completion is only visible through StatusChanged or AfterRunTask.
            ThreadPool.QueueUserWorkItem(Worker);
        }

        /// <summary>
        /// An exception from Run stops this method there, so the status stays 正在执行 and AfterRunTask
        /// is not raised.
        /// </summary>
        private void Worker(object e)
        {
            //执行之前事件
            if (BeforeRunTask != null)
            {
                BeforeRunTask(this, EventArgs.Empty);
            }
            //更改状态
            Status = TaskStatus.正在执行;
            //执行业务逻辑
            Run();
            //更改状态
            Status = TaskStatus.任务完成;
            if (AfterRunTask != null)
            {
                AfterRunTask(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Subclasses do their work here and may assign Process to report progress.
        /// </summary>
        protected abstract void Run();
    }
}
