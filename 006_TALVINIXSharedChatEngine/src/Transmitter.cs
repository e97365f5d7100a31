/*
 * Sends chat packets either directly or through a one-at-a-time retransmission queue. In
 * retransmitter mode Transmit enqueues packets and only the head is sent; a one-shot timer resends
 * it until ResponseRecieve gets an Acknowledgement with the same transaction ID, or a connection
 * reply to a ConnectionRequest head, and then removes the head and sends the next. Past the retry
 * limit the head is dropped, and TimeOutEvent decides whether to go on or to drop everything and
 * raise StopTranmissionEvent. Sends go through ChatEngineClientIF when
 * ChatDataBuffer.bIsTLSConnect is set, otherwise through the ISocketClass instance.
 */
#region UsingDirectives

using System;
using System.Collections;
using System.Globalization;
using System.Text;
using System.Threading;

#endregion
//*******************************************
namespace TALVINIX.Shared.ChatEngine {
	//*******************************************
	internal class Transmitter : IDisposable {
		
		public delegate bool		TimeOutCallback(PacketInfo inPacket);
		public delegate void		StopTranmissionPacketCallback(PacketInfo inPacket);

		/// <summary>
		/// When true, packets are queued and sent one at a time awaiting acknowledgement; when
		/// false, Transmit sends each packet at once with no tracking.
		/// </summary>
		private bool				mRetransmitterMode;
		private Queue				mPacketQueue;
		private int					mTransactionID;
		/// <summary>
		/// Timer firings since the head was last sent fresh; set back to zero by
		/// ResetRetransmitionTimer and when the limit is exceeded.
		/// </summary>
		private int					mRetransmitCounter;
		private Timer				mRetransmitTimer;
		/// <summary>
		/// Guards timer changes and disposal, and the removal of the head by an acknowledgement or
		/// a timeout.
		/// </summary>
		private object				mTransmitterObject			= new object();
		private const int			TRANSACTION_ID_BOUNDRY		= 9999;
		private int					mRetranmisionLimit;
		/// <summary>
		/// Retransmission interval in milliseconds.
		/// </summary>
		private int					mRetranmisionTimer;
		private ISocketClass		mSocketInstance;
		private ILogging				mLoggingInstance;
		private CultureInfo			mCultureInfo				= new CultureInfo("en-US", true);
		/// <summary>
		/// Set first in Dispose so later timer callbacks and timer changes do nothing.
		/// </summary>
		private bool				mShuttingdown;
		//****************PROPERTY*******************
		public event TimeOutCallback	TimeOutEvent;
		public event StopTranmissionPacketCallback StopTranmissionEvent;

		public bool RestransmitterMode {
			set {
				mRetransmitterMode = value;
			}
			get {
				return mRetransmitterMode;
			}
		}
		/// <summary>
		/// Reading advances the ID and wraps to 1 past TRANSACTION_ID_BOUNDRY, so after 9999 the
		/// next read gives 1; setting 0 makes the next read return 1.
		/// </summary>
		public int TransactionID {
			get {
				Interlocked.Increment(ref mTransactionID);

				if (mTransactionID > TRANSACTION_ID_BOUNDRY)
				{
					mTransactionID = 1;
				}

				return mTransactionID;
			}
			set {
				mTransactionID = value;
			}
		}

		public ILogging LoggingInstance {
			set {
				mLoggingInstance = value;
			}
		}
		//****************PUBLIC*********************
		public Transmitter(ISocketClass inSocketInstance, int inRetransmitionLimit, int inRetranmitionTime) {
			RestransmitterMode		= true;
			TransactionID			= 0;
			mPacketQueue			= new Queue();
			// Created stopped (due time -1); it is armed after each send attempt, and fires
			// once per arming because the period is -1.
			mRetransmitTimer		= new Timer(new TimerCallback(RetranmissionCallback), null, -1, -1);
			
			mSocketInstance			= inSocketInstance;
			mRetranmisionLimit		= inRetransmitionLimit;
			// Seconds to milliseconds: a time of 3 gives a 3000 ms wait.
			mRetranmisionTimer		= inRetranmitionTime * 1000;
		}

		/// <summary>
		/// The flag is raised before the reset so the timer is no longer changed, and the timer is
		/// disposed under the lock so it cannot race with StartRetransmitionTimer.
		/// </summary>
		public void Dispose() {
			mShuttingdown							= true;
			ResetTransmitter();
			if (mRetransmitTimer != null) {
				lock (mTransmitterObject) {
					mRetransmitTimer.Dispose();
				}
			}
		}
		
		public bool Transmit(PacketInfo inPacketInfo) {
			bool tRet = true;

			if (mRetransmitterMode == true) {
				// An empty queue means nothing awaits acknowledgement, so the packet is sent now;
				// otherwise it waits behind the head and the result is true.
				if (mPacketQueue.Count == 0) {
					AddItemToQueue(inPacketInfo);
					tRet						= StartTransmission();
				}
				else {
					AddItemToQueue(inPacketInfo);
				}
			}
			else {
				// Direct mode sends once and returns the send result; the packet is never retried.
				if (mLoggingInstance != null) {
					StringBuilder tSb			= new StringBuilder();
					tSb.AppendFormat(mCultureInfo, "[ChatEngine] F:Transmitter::Transmit M:IP-{0} PortNumber-{1} Ext-{2} TID-{3} Type-{4} Msg-{5}", inPacketInfo.mDestIPAddress, inPacketInfo.mPortNumber, inPacketInfo.mChatMessage.mExtensionNumber, inPacketInfo.mChatMessage.mTransactionID, inPacketInfo.mChatMessage.mType, inPacketInfo.mChatMessage.mMessage);
					mLoggingInstance.Logging(LogLevel.DEBUG, tSb.ToString());
				}

				if (ChatDataBuffer.bIsTLSConnect == true) {
					tRet						= ChatEngineClientIF.SendChatDataReq(ChatDataBuffer.mOwnExtensionNumber, inPacketInfo.mChatMessage.mExtensionNumber, (int)ChatDataKind.ENCRIPT_DATA, inPacketInfo.mData.Length, inPacketInfo.mData);
				}
				else {
					tRet						= mSocketInstance.SendMessage(inPacketInfo.mDestIPAddress, inPacketInfo.mPortNumber, inPacketInfo.mData);
				}
			}

			return tRet;
		}
		
		public void ResponseRecieve(PacketInfo inPacketInfo) {
			// Replies are only matched against the head; with an empty queue they are ignored.
			if (mPacketQueue.Count > 0) {
				PacketInfo tPendingPacket	= (PacketInfo)mPacketQueue.Peek();

				// A connection reply only counts when the head is a ConnectionRequest.
				if (inPacketInfo.mChatMessage.mType == ChatPacketType.ConectionOk || inPacketInfo.mChatMessage.mType == ChatPacketType.ExistMaxChatSession || inPacketInfo.mChatMessage.mType == ChatPacketType.NotSupportedOtherServerChat) {
					if (tPendingPacket.mChatMessage.mType == ChatPacketType.ConnectionRequest) {
						ResetRetransmitionTimer();
						RemoveItemFromQueue();
						// On ConectionOk the packets queued behind the request are sent one by one
						// awaiting acknowledgements, or in direct mode all flushed at once.
						if (inPacketInfo.mChatMessage.mType == ChatPacketType.ConectionOk) {
							if (mRetransmitterMode == true) {
								StartTransmission();
							}
							else {
								ClearAllPendingPacket();
							}
						}
						else {
							// The request is already removed, so TimeOutEvent is raised only for
							// packets queued behind it before everything is reset.
							TimeOutAllPakcet();
							ResetTransmitter();
						}
					}
				}
				else if (inPacketInfo.mChatMessage.mType == ChatPacketType.Acknowledgement) {
					// Checked again under the lock because the timer callback may have removed
					// this head meanwhile; without it a late acknowledgement could remove the next
					// packet.
					if (tPendingPacket.mChatMessage.mTransactionID == inPacketInfo.mChatMessage.mTransactionID) {
						lock (mTransmitterObject) {
							if (mPacketQueue.Count > 0 && ((PacketInfo)mPacketQueue.Peek()).mChatMessage.mTransactionID == inPacketInfo.mChatMessage.mTransactionID) {
								ResetRetransmitionTimer();
								RemoveItemFromQueue();
								StartTransmission();
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns to an empty queue in retransmitter mode; the next TransactionID read gives 1.
		/// </summary>
		public void ResetTransmitter() {
			ResetRetransmitionTimer();
			if (mPacketQueue != null) {
				lock (mPacketQueue.SyncRoot) {
					mPacketQueue.Clear();
					mRetransmitterMode		= true;
					mRetransmitCounter		= 0;
					TransactionID			= 0;
				}
			}
		}

		/// <summary>
		/// Each queued packet is dequeued and reported to TimeOutEvent; the handlers' return values
		/// are ignored here.
		/// </summary>
		public void TimeOutAllPakcet() {
			ResetRetransmitionTimer();
			lock (mPacketQueue.SyncRoot) {
				while (mPacketQueue.Count > 0) {
					PacketInfo tPacketInfo	= (PacketInfo)mPacketQueue.Dequeue();
					if (TimeOutEvent != null) {
						TimeOutEvent(tPacketInfo);
					}
				}
			}
		}
		
		//****************PRIVATE********************
		private void StartRetransmitionTimer() {
			if (mRetransmitTimer != null) {
				lock (mTransmitterObject) {
					// Once Dispose has begun the timer may already be disposed: a callback still running leaves it alone.
					if (mShuttingdown == false) mRetransmitTimer.Change(mRetranmisionTimer, -1);
				}
			}
		}

		private void ResetRetransmitionTimer() {
			if (mRetransmitTimer != null) {
				lock (mTransmitterObject) {
					mRetransmitCounter		= 0;
					if (mShuttingdown == false) mRetransmitTimer.Change(-1, -1);
				}
			}
		}
		
		/// <summary>
		/// Each firing counts one retry: with a limit of 3, firings 1 to 3 resend the head and the
		/// 4th drops it and raises TimeOutEvent.
		/// </summary>
		private void RetranmissionCallback(object inState) {
			if (mShuttingdown == false) {
				PacketInfo tPereviousPacket		= new PacketInfo();
				bool tTimedOut					= false;
				// The head is taken under the lock the acknowledgement takes, so only one of them
				// removes it; the handlers below run outside the lock.
				lock (mTransmitterObject) {
					mRetransmitCounter++;
					if (mRetransmitCounter > mRetranmisionLimit) {
						mRetransmitCounter		= 0;
						if (mPacketQueue.Count > 0) {
							tPereviousPacket	= (PacketInfo)mPacketQueue.Peek();
							tTimedOut			= true;
							RemoveItemFromQueue();
						}
					} else {
						StartTransmission();
					}
				}
				if (tTimedOut == true) {
					bool tRet			= true;
					if (TimeOutEvent != null) {
						tRet			= TimeOutEvent(tPereviousPacket);

					}

					// A true result, or no handler, moves on to the next packet; false times out
					// the rest and raises StopTranmissionEvent with the expired packet.
					if (tRet == true) {
						StartTransmission();
					}
					else {
						TimeOutAllPakcet();
						if (StopTranmissionEvent != null) {
							StopTranmissionEvent(tPereviousPacket);
						}
					}
				}
			}
		}

		/// <summary>
		/// Sends the head without removing it, so it stays queued until acknowledged or timed out;
		/// returns false with no socket instance or an empty queue, even when sending over TLS.
		/// </summary>
		private bool StartTransmission() {
			bool tRet							= false;
			if (mSocketInstance != null && mPacketQueue.Count > 0) {
				PacketInfo tPacketInfo		= (PacketInfo)mPacketQueue.Peek();

				if (mLoggingInstance != null) {
					StringBuilder tSb		= new StringBuilder();
					tSb.AppendFormat(mCultureInfo, "[ChatEngine] F:Transmitter::StartTransmission M:IP-{0} PortNumber-{1} Ext-{2} TID-{3} Type-{4} Msg-{5}", tPacketInfo.mDestIPAddress, tPacketInfo.mPortNumber, tPacketInfo.mChatMessage.mExtensionNumber, tPacketInfo.mChatMessage.mTransactionID, tPacketInfo.mChatMessage.mType, tPacketInfo.mChatMessage.mMessage);
					mLoggingInstance.Logging(LogLevel.DEBUG, tSb.ToString());
				}

				if (ChatDataBuffer.bIsTLSConnect == true) {
					tRet					= ChatEngineClientIF.SendChatDataReq(ChatDataBuffer.mOwnExtensionNumber, tPacketInfo.mChatMessage.mExtensionNumber, (int)ChatDataKind.ENCRIPT_DATA, tPacketInfo.mData.Length, tPacketInfo.mData);
				}
				else {
					tRet					= mSocketInstance.SendMessage(tPacketInfo.mDestIPAddress, tPacketInfo.mPortNumber, tPacketInfo.mData);
				}
				// The timer is armed even when the send fails, so the head is resent or timed out.
				StartRetransmitionTimer();
			}
			return tRet;
		}

		/// <summary>
		/// Dequeues and sends every pending packet once, with no timer and no wait for
		/// acknowledgement; send results are discarded.
		/// </summary>
		public void ClearAllPendingPacket() {
			lock (mPacketQueue.SyncRoot) {
				StringBuilder tStringBuilder	= new StringBuilder();
				while (mPacketQueue.Count > 0) {
					PacketInfo tPacketInfo	= (PacketInfo)mPacketQueue.Dequeue();
					if (mLoggingInstance != null) {
						tStringBuilder.Length	= 0;
						tStringBuilder.AppendFormat(mCultureInfo, "[ChatEngine] F:Transmitter::StartTransmission M:IP-{0} PortNumber-{1} Ext-{2} TID-{3} Type-{4} Msg-{5}", tPacketInfo.mDestIPAddress, tPacketInfo.mPortNumber, tPacketInfo.mChatMessage.mExtensionNumber, tPacketInfo.mChatMessage.mTransactionID, tPacketInfo.mChatMessage.mType, tPacketInfo.mChatMessage.mMessage);
						mLoggingInstance.Logging(LogLevel.DEBUG, tStringBuilder.ToString());
					}
					if (ChatDataBuffer.bIsTLSConnect == true) {
						ChatEngineClientIF.SendChatDataReq(ChatDataBuffer.mOwnExtensionNumber, tPacketInfo.mChatMessage.mExtensionNumber, (int)ChatDataKind.ENCRIPT_DATA, tPacketInfo.mData.Length, tPacketInfo.mData);
					}
					else {
						mSocketInstance.SendMessage(tPacketInfo.mDestIPAddress, tPacketInfo.mPortNumber, tPacketInfo.mData);
					}
				}
			}
		}

		//****************QUEUE**********************
		private void AddItemToQueue(PacketInfo tItem) {
			lock (mPacketQueue.SyncRoot) {
				mPacketQueue.Enqueue(tItem);
			}
		}
		
		/// <summary>
		/// Dequeues only when something is queued, so a removal on an empty queue does nothing.
		/// </summary>
		private void RemoveItemFromQueue() {
			lock (mPacketQueue.SyncRoot) {
				if (mPacketQueue.Count > 0) {
					mPacketQueue.Dequeue();
				}
			}
		}
	}
}
