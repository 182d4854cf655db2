/*
 * Keeps log messages in an array that grows by one slot on each add, so indexes stay stable and
 * equal insertion order. Callers add either a built Message or the five values that make one, and
 * get back its index or the stored object. Readers can take a copy, fetch by index with null for a
 * bad index, or loop with foreach. The manual MoveNext/Current pair shares CurrentIndex, which
 * Reset and Clear put back to -1.
 */
using System;
using System.Collections;

namespace Envision
{
  /// <summary>
  /// Array-backed message list that is also an enumerator, like Zones; foreach gets a fresh one.
  /// </summary>
  internal class Messages : System.Collections.IEnumerable
                          , System.Collections.IEnumerator
  {
    #region Members
    private Message[] messageArray;
    // For enumeration
    private int indexer;
    #endregion  // Members

    internal Messages() : this( new Message[0] )
    {
    } // method Messages

    internal Messages( Message[] inputMessageArray )
    {
      // The setter ignores null, so a null array leaves the field null until the getter swaps in
      // an empty one.
      this.MessageCollectionObject = inputMessageArray;
      this.CurrentIndex = -1;
    } // method Messages

    internal int CurrentIndex
    {
      get { return this.indexer; }
      set { this.indexer = value; }
    } // method CurrentIndex

    /// <summary>
    /// Never returns null: a missing array is replaced on read by an empty one, so Length and the
    /// copy calls below need no null checks.
    /// </summary>
    internal Message[] MessageCollectionObject
    {
      get
      {
        if ( this.messageArray != null)
        {
          return this.messageArray;
        }
        // else
        this.messageArray = new Message[0];
        return this.messageArray;
      }
      set 
      {
        if ( value != null )
        {
          this.messageArray = value;
        }// if
      }
    }

    /// <summary>
    /// Builds a new array one element longer, copies the old elements and stores the message last.
    /// For example, with 2 messages newSize is 3, indexes 0 and 1 are copied and the message lands
    /// at index 2, which is returned. On an empty list countToCopy is 0, the else branch runs and
    /// index 0 is returned.
    /// </summary>
    internal int AddMessage(Message message)
    {
			int messageIndex = -1;
      // Get and increment array size by 1.
      int oldSize = this.MessageCollectionObject.Length;
      int newSize = oldSize + 1;

      Type               elementType = this.MessageCollectionObject.GetType().GetElementType();

      // Create a new Array object using the same type.
      Array              newMessage  = Array.CreateInstance( elementType, newSize );

      // Determine how elements to copy into new array.
      int                countToCopy = Math.Min( oldSize, newSize );

      // If countToCopy > zero than copy these elements.
      if ( countToCopy > 0 )
      {
        Array.Copy( this.MessageCollectionObject, newMessage, countToCopy );

        // The new array must be installed before the store, since the old one has no free slot.
        this.MessageCollectionObject = (Message[])newMessage;
        messageIndex      = this.MessageCollectionObject.GetUpperBound(0);
        this.MessageCollectionObject[ messageIndex ] = message;
      }
      else
      {
        this.MessageCollectionObject = (Message[])newMessage;
        messageIndex      = this.MessageCollectionObject.GetUpperBound(0);
        this.MessageCollectionObject[ messageIndex ] = message;
      }

      return messageIndex;
    }// function Add

		#region Add Messages via parameters

		internal int AddMessageViaParamsReturnsInt32( Int32   id
                                              , Int32   page
                                              , string  processStep
                                              , string  processObj
                                              , string  description
                                               )
		{
			int messageIndex = -1;

			// Any exception, for example from the Message constructor, is swallowed, so -1 is what
			// tells the caller the add failed.
			try
			{
				Message message = new Message( id, page, processStep, processObj, description );

        messageIndex = AddMessage( message );
			}
			catch( Exception )
			{
			}

			return messageIndex;
		}// function AddMessageViaParams
            
		internal Message AddMessageViaParamsReturnsMessage( Int32   id
                                                      , Int32   page
                                                      , string  processStep
                                                      , string  processObj
                                                      , string  description
                                                        )
		{
			int messageIndex = -1;

			try
			{
				Message message = new Message( id, page, processStep, processObj, description );
        
		        messageIndex = AddMessage( message );
			}
			catch( Exception )
			{
			}

			// If the add failed, the index is still -1, so GetMessageAt returns null instead of
			// throwing.
			return GetMessageAt( messageIndex );
		}// function AddMessageViaParams
		#endregion

  	internal Int32 Length
  	{
  		get
  		{
				return MessageCollectionObject.Length;
  		}
  	}// method Length

    /// <summary>
    /// Clear the collection of messages.
    /// </summary>
    internal void Clear()
    {
       // Clear Travrsal Member
       Reset();
       // Clear collection of messages.
       this.MessageCollectionObject = new Message[0];
    }// function Clear()

    internal Message[] ToMessageArray()
    {
      // Get the type contained in MessageArray
      Type elementType = this.MessageCollectionObject.GetType().GetElementType();
      // Create a new Array object using the same type
      Array newArray = Array.CreateInstance( elementType
                                           , this.MessageCollectionObject.Length );
      // The copy is a new array holding the same Message references, so resizing or clearing this
      // list later leaves it unchanged.
      Array.Copy(  this.MessageCollectionObject
                 , newArray
                 , this.MessageCollectionObject.Length );
      return (Message[]) newArray;
    }// function ToMessageArray

    internal Message GetMessageAt( int index )
    {
      // Out-of-range indexes, including -1 from a failed add, yield null.
      if ( index >= this.MessageCollectionObject.GetLowerBound(0) 
        && index <= this.MessageCollectionObject.GetUpperBound(0) )
      {
        return this.MessageCollectionObject[index];
      }
      return null;
    }// function GetMessageAt()
        
    #region Enumeration routines
		public System.Collections.IEnumerator GetEnumerator()
    {
      // Returns the array's own enumerator, so foreach does not touch CurrentIndex and nested
      // loops do not interfere.
      return this.MessageCollectionObject.GetEnumerator();
    }
        
		public void Reset()
    {
      this.CurrentIndex = -1;
    }

		public bool MoveNext()
    {
      // With 3 messages, the index moves -1→0→1→2; the fourth call finds 2 is not below 2, resets
      // to -1 and returns false.
      if (this.CurrentIndex < this.MessageCollectionObject.Length-1)
      {
        this.CurrentIndex += 1;
        return true;
      }
      else
      {
        Reset();
        return false;
      }
		}// function

		public Object Current 
		{
			get
      {
        // Valid only after MoveNext has returned true; at -1 the array index is out of range.
        return this.MessageCollectionObject[this.CurrentIndex];
			}
		}
		#endregion Enumeration routines

    #region Non-Implemented members | properties | methods
    /// <summary>
    /// These overrides keep the base behaviour, so two Messages objects are equal only when they
    /// are the same instance.
    /// </summary>
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    public override bool Equals(object obj)
    {
      return base.Equals (obj);
    }
        
    public override string ToString()
    {
      return base.ToString();
    }
    #endregion Non-Implemented members | methods
  }// class Messages
}// namespace
