using Dralevik.CORBA.portable;

namespace Dralevik.CORBA.Impl.PortableServer
{
	using Dralevik.PortableServer;

	/// <summary>
	/// Immutable policy holding one ServantRetentionPolicyValue. The value is checked once in the
	/// constructor and never changes afterwards.
	/// </summary>
	internal class ServantRetentionPolicyImpl : LocalObject, ServantRetentionPolicy, Policy, PolicyDbgHlp
	{
	    
	    /** The policy value */
	    private ServantRetentionPolicyValue m_oValue;

	    /** Not exposed - only direct instantiation with a value is allowed */
	    private ServantRetentionPolicyImpl() 
	    {
	    }

	    /**
	     * Create ServantRetentionPolicyimpl with specific value
	     *
	     * @param value The <code>ServantRetentionPolicyValue</code> value
	     * for this policy. 
	     * @exception PolicyError If the <code>ServantRetentionPolicyValue</code>
	     * is unknown to this implementation.
	     */
		public ServantRetentionPolicyImpl(ServantRetentionPolicyValue _value)
	    {
			// Only RETAIN and NON_RETAIN are accepted. Any other value raises PolicyError with
			// UNSUPPORTED_POLICY_VALUE.
			if ( _value != ServantRetentionPolicyValue.RETAIN &&
				_value != ServantRetentionPolicyValue.NON_RETAIN ) 
				throw new PolicyError(UNSUPPORTED_POLICY_VALUE.value); 
			this.m_oValue = _value;
	    }

    	/**
	     * Get the string-based identifier for the type of this policy object
	     * @return A unique identifier for the policy type <code>RepositoryId</code>.
	     */
	    public override string ToString() 
	    {
			// Returns the policy's repository id, not its value; valueToString gives the value.
			return "IDL:omg.org/PortableServer/ServantRetentionPolicy:1.0";
	    }

		#region ServantRetentionPolicyOperations Members

	    /**
	     * Create a copy of this policy object.
	     * @return A copy of this Policy object.
	     */
		public Policy copy()
		{
			// The copy re-runs the constructor check on a value that has already passed it.
			return new ServantRetentionPolicyImpl(this.m_oValue);
		}

		/**
		 * Destroy this policy object. 
		 * This operation is only meaningful for local objects and placeholders for remote policies. It
		 * should be a no-op when invoked on a non-local Policy object reference.
		 */
		public void destroy()
	       
		{
		   // Nothing to do
		}

		/** read the policy_type attribute
		 * The policy type constant. */
		public uint policy_type
		{
			get
			{
				return SERVANT_RETENTION_POLICY_ID.value;
			}
		}


	    public ServantRetentionPolicyValue value 
		{
			get 
			{
				return m_oValue;
			}
		}

		#endregion

		#region PolicyDbgHlp Members
				
		/** retrieve the policy value as a string used for debugging only */
	    public string valueToString() 
		{
			return m_oValue.ToString();
		}
		
		#endregion
	}
}
