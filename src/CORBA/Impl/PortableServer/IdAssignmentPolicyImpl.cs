using Dralevik.CORBA.portable;

namespace Dralevik.CORBA.Impl.PortableServer
{
	using Dralevik.PortableServer;

	/// <summary>
	/// Holds one IdAssignment value fixed at construction; copy() builds a new holder with the same
	/// value.
	/// </summary>
	internal class IdAssignmentPolicyImpl : LocalObject, IdAssignmentPolicy, Policy, PolicyDbgHlp
	{
	    
	    /** The policy value */
	    private IdAssignmentPolicyValue m_oValue;

	    /** Not exposed - only direct instantiation with a value is allowed */
	    private IdAssignmentPolicyImpl() 
	    {
	    }

	    /**
	     * Create IdAssignmentPolicyImpl with specific value
	     *
	     * @param value The <code>IdAssignmentPolicyValue</code> value
	     * for this policy. 
	     * @exception PolicyError If the <code>IdAssignmentPolicyValue</code>
	     * is unknown to this implementation.
	     */
		public IdAssignmentPolicyImpl(IdAssignmentPolicyValue _value)
	    {
			// Only USER_ID and SYSTEM_ID are accepted. Any other value, such as a cast integer
			// outside the enum, raises PolicyError with UNSUPPORTED_POLICY_VALUE.
			if (_value != IdAssignmentPolicyValue.USER_ID &&
				_value != IdAssignmentPolicyValue.SYSTEM_ID ) 
				throw new PolicyError(UNSUPPORTED_POLICY_VALUE.value); 
			this.m_oValue = _value;
	    }

    	/**
	     * Get the string-based identifier for the type of this policy object
	     * @return A unique identifier for the policy type <code>RepositoryId</code>.
	     */
	    public override string ToString() 
	    {
			// Gives the policy type's repository id, not its value. POAImpl.addMissingPolicies
			// matches policies by this string, so each policy class needs its own.
			return "IDL:omg.org/PortableServer/IdAssignmentPolicy:1.0";
	    }

		#region IdAssignmentPolicyOperations Members

	    /**
	     * Create a copy of this policy object.
	     * @return A copy of this Policy object.
	     */
		public Policy copy()
		{
			return new IdAssignmentPolicyImpl(m_oValue);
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
				// Type tag taken from the generated policy id constant.
				return ID_ASSIGNMENT_POLICY_ID.value;
			}
		}

	    public IdAssignmentPolicyValue value {
		get {
		    return m_oValue;
		}
	    }

	    #endregion

		#region PolicyDbgHlp Members
				
		/** retrieve the policy value as a string used for debugging only */
	    public string valueToString() 
		{
			// POAImpl.checkPolicy compares policies by this string alone, so enum member names
			// must not repeat across policy kinds.
			return m_oValue.ToString();
		}

		#endregion
	}
}
