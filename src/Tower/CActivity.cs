/*
 * Base for entity activities driven by a small status machine. FakeCtr binds the entity from a
 * cached-construction parameter and sets the status to Initialize. Each Update call advances the
 * status through Initialize, Doing, an optional Cancel and Over via the virtual hooks.
 * InitializeOver collapses to Over at the end of the same call. SetActivityStatus reports whether
 * the status actually changed.
 */
namespace Tower
{
	public abstract class CActivity : IClassCache
	{
		public enum EActivityType
		{
			Idle = 1,
			Move,
			Status, // 上下马，骑乘
			Fight, // 攻击
			Dieing,
			RoleMove,
			Coma,
			Collection,
			Revive,  //复活
            Fly,
			SetDirection, //设置角色朝向
            FindPath,  //寻找路径
            Transfor,     //传送
            /// <summary>
            /// Pinned to 15, so 14 is unused after Transfor (13); Jump is 16 and Unknown 17.
            /// </summary>
            RideMount = 15,      //上下马
            Jump,
			Unknown,         
		};

		public enum EActivityStatus
		{
			Initialize = 0,
			Over,
			Cancel,
			Doing,
			InitializeOver,
			Unknown = 10,
		}
		// ----------------------------------------------------------------------
		protected CEntity	            m_entity;
		protected EActivityStatus		m_ActivityStatus;
		/// <summary>
		/// Re-entrancy guard for Update.
		/// </summary>
		private bool m_updating = false;
		protected CActivity()
		{
		}
			
		public override void FakeCtr(IParam param)
		{
			base.FakeCtr(param);	
			var actParam = param as StaticParam.CActivityParam;
			// A parameter of another type leaves m_entity unset and marks the activity Over at
			// once.
			if(actParam != null)
			{
				m_entity = actParam.entity;
				SetActivityStatus(EActivityStatus.Initialize);
			}
			else
			{
				Debuger.Err("CActivity缓存构造获取实体对象异常,结束行为: ", this.GetType().FullName);
				SetActivityStatus(EActivityStatus.Over);			
			}
		}
		
		public virtual void Start()
		{
			
		}
		
		public virtual void Stop()
		{
			
		}
		
		/// <summary>
		/// 加速进行完活动
		/// </summary>
		public virtual void QuickenActivity()
		{
			SetActivityStatus(EActivityStatus.Over);
		}

		/// <summary>
		/// 继续活动
		/// </summary>
		public virtual void ContinueActivity()
		{
			
		}

		/// <summary>
		/// 进入初始状态
		/// </summary>
		public virtual bool InitActivity()
		{
			// The default finishes initialization immediately, so Doing begins within the same
			// Update call.
			SetActivityStatus(EActivityStatus.Doing);
			return true;
		}

		/// <summary>
		/// 进行活动
		/// </summary>
		public virtual bool DoActivity(float dt)
		{
			// The default only reports whether the status is Over; since it never changes the
			// status, a subclass must set Over itself.
			return ActivityIsOver();
		}

		/// <summary>
		/// 离开活动
		/// </summary>
		public virtual bool LeaveActivity()
		{
			SetActivityStatus(EActivityStatus.Over);
			return true;
		}

		/// <summary>
		/// 再进行完活动后最后由这个方法来处理完整的活动
		/// </summary>
		public virtual bool ActivityOver()
		{
			return true;
		}
		
		public virtual bool CancelActivity()
		{
			// An activity that is already over counts as cancelled.
			if (m_ActivityStatus == EActivityStatus.Over)
			{
                return true;
            }

            //这里处理activity 还在初始化的情况  否则会导致 角色的状态和Activity 在客户端不同步情况
            if (m_ActivityStatus == EActivityStatus.Initialize)
            {
                // A cancel during Initialize becomes InitializeOver; Update turns that into Over
                // without calling LeaveActivity or ActivityOver.
                SetActivityStatus(EActivityStatus.InitializeOver);
                return true;
            }
            else
            {
                // Otherwise the status changes to Cancel only when CanCancel allows it; false
                // means the activity keeps running.
                if (CanCancel())
                {
                    SetActivityStatus(EActivityStatus.Cancel);
                    return true;
                }
            }
			return false;
		}
		
		public virtual bool CanCancel()
		{
			return true;
		}
		
		public virtual EActivityType GetActivityType()
		{
			return EActivityType.Unknown;
		}
		
		public void Update(float dt)
		{
			// Re-entrant calls, such as a hook updating the same activity, return at once.
			if (m_updating == true)
				return;
			m_updating = true;
			
            // The checks are sequential ifs, so one call can run several stages: Initialize then
            // InitActivity then DoActivity, or Cancel then LeaveActivity then ActivityOver.
            if (EActivityStatus.Initialize == m_ActivityStatus)
			{
				InitActivity();
			}
			
			if (m_ActivityStatus == EActivityStatus.Doing)
			{
				DoActivity(dt);
			}
			
			if (EActivityStatus.Cancel == m_ActivityStatus)
			{
                LeaveActivity();
			}
			
			if (EActivityStatus.Over == m_ActivityStatus)
			{
				ActivityOver();
			}
			
			if(m_ActivityStatus == EActivityStatus.InitializeOver)
			{
				m_ActivityStatus = EActivityStatus.Over;
			}
			
			m_updating = false;
		}
		
		public bool ActivityIsOver()
		{
			return (m_ActivityStatus == EActivityStatus.Over);
		}
		
		public bool SetActivityStatus(EActivityStatus ActivityStatus)
		{
			// Returns false, without other effect, when the status is unchanged.
			if(m_ActivityStatus != ActivityStatus)
			{
				m_ActivityStatus = ActivityStatus;
				return true;
			}
			return false;
		}
		
		public EActivityStatus GetActivityStatus() { return m_ActivityStatus; }
	};
}
