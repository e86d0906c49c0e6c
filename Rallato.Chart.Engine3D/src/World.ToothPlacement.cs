/*
 * Turns tooth edits made in the 3D view into stored placement records for a patient, then puts the
 * view's teeth back to their arch defaults. setNewToothLocation builds one record from a location,
 * using setPORepToothNumber to turn a 1-based counter into a permanent-tooth enum value, and saves
 * it only for a valid patient. WriteRotMoveRecord walks three shared change lists (changed
 * positions, changed rotations, restored rotations). For each tooth it copies location and
 * quaternion from m_toothPositions into one reused record, then saves or updates that record
 * depending on ToothRotationRecordExists. Afterwards it empties the three lists and calls
 * SetDefaultToothPos_Rots, so the lists must be filled before the call.
 */
using Rallato.Persist;
using Rallato.POAssist.Progress.Mouth;
using Rallato.PORep;
using Rallato.PORep.Progress;
using Microsoft.DirectX;


namespace Rallato.Chart.Engine3D
{
	//------------------------------------------------------------------------------
	public partial class World
	{
		//------------------------------------------------------------------------------
		void setPORepToothNumber( int toothNum, ref ToothPlacementRecord px )
		{
			// Each integer or named-constant case label sets px.ToothNumber to exactly one
			// Permanent enum member, so counter 1 gives Permanent1 and counter 20 gives
			// Permanent20; px is passed by ref so the caller's record receives the value.
			switch( toothNum )
			{
				// Counters here are 1-based: counter 1 selects Permanent1, and there is no case
				// for 0.
				case 1 :
					px.ToothNumber = ERallatoToothNumber.Permanent1 ;
					break ;
				case 2 :
					px.ToothNumber = ERallatoToothNumber.Permanent2 ;
					break ;
				case 3 :
					px.ToothNumber = ERallatoToothNumber.Permanent3 ;
					break ;
				case 4 :
					px.ToothNumber = ERallatoToothNumber.Permanent4 ;
					break ;
				case 5 :
					px.ToothNumber = ERallatoToothNumber.Permanent5 ;
					break ;
				case 6 :
					px.ToothNumber = ERallatoToothNumber.Permanent6 ;
					break ;
				case 7 :
					px.ToothNumber = ERallatoToothNumber.Permanent7 ;
					break ;
				case 8 :
					px.ToothNumber = ERallatoToothNumber.Permanent8 ;
					break ;
				case 9 :
					px.ToothNumber = ERallatoToothNumber.Permanent9 ;
					break ;
				case 10 :
					px.ToothNumber = ERallatoToothNumber.Permanent10 ;
					break ;
				case 11:
					px.ToothNumber = ERallatoToothNumber.Permanent11 ;
					break ;
				case 12:
					px.ToothNumber = ERallatoToothNumber.Permanent12 ;
					break ;
				// Named constants stand in the sequence here and at three other labels; C#
				// requires every case label to be distinct, so their values cannot repeat any
				// numeric label in this switch.
				case END_PRIMARY_TEETH_MAXIL:
					px.ToothNumber = ERallatoToothNumber.Permanent13 ;
					break ;
				case 14:
					px.ToothNumber = ERallatoToothNumber.Permanent14 ;
					break ;
				case 15:
					px.ToothNumber = ERallatoToothNumber.Permanent15 ;
					break ;
				case MAXILLARY_MAX_NUM:
					px.ToothNumber = ERallatoToothNumber.Permanent16 ;
					break ;
				case 17:
					px.ToothNumber = ERallatoToothNumber.Permanent17 ;
					break ;
				case 18:
					px.ToothNumber = ERallatoToothNumber.Permanent18 ;
					break ;
				case 19:
					px.ToothNumber = ERallatoToothNumber.Permanent19 ;
					break ;
				case 20:
					px.ToothNumber = ERallatoToothNumber.Permanent20 ;
					break ;
				case 21:
					px.ToothNumber = ERallatoToothNumber.Permanent21 ;
					break ;
				case 22:
					px.ToothNumber = ERallatoToothNumber.Permanent22 ;
					break ;
				case PRIMARY_OFFSET_MANDIB:
					px.ToothNumber = ERallatoToothNumber.Permanent23 ;
					break ;
				case 24:
					px.ToothNumber = ERallatoToothNumber.Permanent24 ;
					break ;
				case 25:
					px.ToothNumber = ERallatoToothNumber.Permanent25 ;
					break ;
				case 26:
					px.ToothNumber = ERallatoToothNumber.Permanent26 ;
					break ;
				case 27:
					px.ToothNumber = ERallatoToothNumber.Permanent27 ;
					break ;
				case 28:
					px.ToothNumber = ERallatoToothNumber.Permanent28 ;
					break ;
				case 29:
					px.ToothNumber = ERallatoToothNumber.Permanent29 ;
					break ;
				case 30:
					px.ToothNumber = ERallatoToothNumber.Permanent30 ;
					break ;
				case 31:
					px.ToothNumber = ERallatoToothNumber.Permanent31 ;
					break ;
				case NUM_PERM_TEETH:
					px.ToothNumber = ERallatoToothNumber.Permanent32 ;
					break ;
				// Any counter with no matching label leaves ToothNumber as it was, with no error
				// reported, so the record keeps whatever tooth number it was created with.
				default:
					break ;
			}
		}

		//------------------------------------------------------------------------------
		internal void setNewToothLocation( int toothNum, Vector3 location )
		{
			// Nothing is stored unless the current patient is valid; the call then simply returns.
			if ( m_mouthFilter.Patient.IsValidPatient )
			{
				// Only X, Y, Z, PatientId and ToothNumber are set here; the rotation fields I, J,
				// K and U keep whatever a new record starts with.
				ToothPlacementRecord prX = new ToothPlacementRecord() ;
				prX.X = location.X ;
				prX.Y = location.Y ;
				prX.Z = location.Z ;
				prX.PatientId = m_mouthFilter.Patient.PatientId ;
				setPORepToothNumber( toothNum, ref prX ) ;

				// Save is called directly with no existence check, unlike WriteRotMoveRecord,
				// which chooses between Save and Update.
				prX.Save() ;
			}
		}

		//------------------------------------------------------------------------------
		int PermToPrim( int PermToothCounter )
		{
			// Counters 3 to 12 return the counter minus 3 (7 gives 4), and counters 20 to 28
			// return the counter minus 9 wherever the value is written as a number (24 gives 15);
			// the other counters in 19 to 28 return named constants.
			switch( PermToothCounter )
			{
				// Counters 0 to 2 and 13 to 18 return -1, as do 29 and above and every value
				// reaching default, including negatives.
				case 0 :
				case 1 :
				case 2 :
					return -1 ;
				case 3 :
					return 0 ;
				case 4 :
					return 1 ;
				case 5 :
					return 2 ;
				case 6 :
					return 3 ;
				case 7 :
					return 4 ;
				case 8 :
					return 5 ;
				case 9 :
					return 6 ;
				case 10 :
					return 7 ;
				case 11 :
					return 8 ;
				case 12 :
					return 9 ;
				case 13 :
				case 14 :
				case 15 :
				case 16 :
				case 17 :
				case 18 :
					return -1 ;
				case 19 :
					return MAXILLARY_MAX_NUM_PRIM ;
				case 20 :
					return 11 ;
				case 21 :
					return 12 ;
				case 22 :
					return END_PRIMARY_TEETH_MAXIL ;
				case 23 :
					return 14 ;
				case 24 :
					return 15 ;
				case 25 :
					return MAXILLARY_MAX_NUM ;
				case 26 :
					return 17 ;
				case 27 :
					return 18 ;
				case 28 :
					return 19 ;
				case 29 :
				case 30 :
				case 31 :
				case NUM_PERM_TEETH :
					return -1 ;
				default :
					return -1 ;
			}
		}

		//------------------------------------------------------------------------------
		internal void SetDefaultToothPos_Rots()
		{
			// Only the Permanent and Mixed views are reset; in the Primary view m_toothPositions
			// is left unchanged.
			if ( m_toothTypes == EToothView.Permanent )
			{
				// (0, 0, 0, 1) is the identity quaternion, so every reset tooth ends up with no
				// rotation.
				Quaternion dummy = new Quaternion( 0, 0, 0, 1 ) ;
				// Each of the first NUM_PERM_TEETH entries is overwritten, so both
				// m_toothPositions and ArchPerms must hold at least that many entries.
				for ( int nI = 0 ; nI < NUM_PERM_TEETH ; ++nI )
				{
					( m_toothPositions[ nI ] as toothPos ).Loc = ArchPerms[ nI ] ;
					( m_toothPositions[ nI ] as toothPos ).Rot = dummy ;
				}
			}
			else if ( m_toothTypes == EToothView.Mixed )
			{
				// Same reset as the Permanent branch, but locations come from ArchMixed, which
				// must also hold at least NUM_PERM_TEETH entries.
				Quaternion dummy = new Quaternion( 0, 0, 0, 1 ) ;
				for ( int nI = 0 ; nI < NUM_PERM_TEETH ; ++nI )
				{
					( m_toothPositions[ nI ] as toothPos ).Loc = ArchMixed[ nI ] ;
					( m_toothPositions[ nI ] as toothPos ).Rot = dummy ;
				}
			}
		}

		//------------------------------------------------------------------------------
		internal bool ToothRotationRecordExists( ERallatoToothNumber eToothNumber )
		{
			// Returns false when m_toothMovements is null or empty. Otherwise it scans linearly
			// and stops at the first record whose ToothNumber equals the argument, so duplicate
			// records for one tooth still give true.
			bool bTToothRecordExists = false ;

			if ( m_toothMovements != null )
			{
				foreach( ToothPlacementRecord tpr in m_toothMovements )
				{
					if ( tpr.ToothNumber == eToothNumber )
					{
						bTToothRecordExists = true ;
						break ;
					}
				}
			}

			return bTToothRecordExists ;
		}

		//------------------------------------------------------------------------------
		internal void WriteRotMoveRecord( int PatID )
		{
			// This single record object is refilled and written for every tooth in all three loops
			// below, so each Save or Update writes whatever fields were assigned last.
			ToothPlacementRecord tpr = new ToothPlacementRecord() ;

			// Marks whether the tooth being written appears in both m_positionHasChanged and
			// m_rotationHasChanged; it must be cleared between teeth so one tooth's result does
			// not carry over to the next.
			bool bBothChanged = false ;

			if ( m_positionHasChanged.Count > 0 )
			{
				// First pass: one record for every tooth whose position changed, with its rotation
				// included only if the rotation changed too.
				foreach ( int toothCounter in m_positionHasChanged )
				{
					// Full scan of the rotation list for each position entry; the flag only ever
					// turns true, so one match is enough.
					foreach ( int rotCounter in m_rotationHasChanged )
					{
						if ( toothCounter == rotCounter )
						{
							bBothChanged = true ;
						}
					}

					if ( bBothChanged )
					{
						// The values of both the position and rotation changed
						// for the current tooth
						if ( ( m_toothTypes == EToothView.Permanent )
							|| ( m_toothTypes == EToothView.Mixed ) )
						{
							// Counters up to NUM_PERM_TEETH are 1-based, so counter 1 reads
							// m_toothPositions[0] and m_mouthFilter.AllTeeth[0]. The two lists
							// must line up by index for the tooth number to match the pose.
							if ( toothCounter <= NUM_PERM_TEETH )
							{
								// save our position and rotation parameters
								tpr.X = ( m_toothPositions[ toothCounter - 1 ] as toothPos ).Loc.X ;
								tpr.Y = ( m_toothPositions[ toothCounter - 1 ] as toothPos ).Loc.Y ;
								tpr.Z = ( m_toothPositions[ toothCounter - 1 ] as toothPos ).Loc.Z ;
								tpr.I = ( m_toothPositions[ toothCounter - 1 ] as toothPos ).Rot.X ;
								tpr.J = ( m_toothPositions[ toothCounter - 1 ] as toothPos ).Rot.Y ;
								tpr.K = ( m_toothPositions[ toothCounter - 1 ] as toothPos ).Rot.Z ;
								tpr.U = ( m_toothPositions[ toothCounter - 1 ] as toothPos ).Rot.W ;
								tpr.PatientId = PatID ;

								// In Permanent and Mixed views the stored tooth number comes from
								// the display tooth's PelneroToothNumber, not from the counter
								// itself.
								tpr.ToothNumber = ( m_mouthFilter.AllTeeth[ toothCounter - 1 ] as DisplayTooth ).PelneroToothNumber ;
							}
							else if ( toothCounter > NUM_PERM_TEETH )
							{
								// save our position and rotation parameters
								tpr.X = ( m_toothPositions[ toothCounter - 33 ] as toothPos ).Loc.X ;
								tpr.Y = ( m_toothPositions[ toothCounter - 33 ] as toothPos ).Loc.Y ;
								tpr.Z = ( m_toothPositions[ toothCounter - 33 ] as toothPos ).Loc.Z ;
								tpr.I = ( m_toothPositions[ toothCounter - 33 ] as toothPos ).Rot.X ;
								tpr.J = ( m_toothPositions[ toothCounter - 33 ] as toothPos ).Rot.Y ;
								tpr.K = ( m_toothPositions[ toothCounter - 33 ] as toothPos ).Rot.Z ;
								tpr.U = ( m_toothPositions[ toothCounter - 33 ] as toothPos ).Rot.W ;
								tpr.PatientId = PatID ;

								tpr.ToothNumber = ( m_mouthFilter.AllTeeth[ toothCounter - 33 ] as DisplayTooth ).PelneroToothNumber ;
							}
						}
						else if ( m_toothTypes == EToothView.Primary )
						{
							// save our position and rotation parameters
							tpr.X = ( m_toothPositions[ toothCounter - 33 ] as toothPos ).Loc.X ;
							tpr.Y = ( m_toothPositions[ toothCounter - 33 ] as toothPos ).Loc.Y ;
							tpr.Z = ( m_toothPositions[ toothCounter - 33 ] as toothPos ).Loc.Z ;
							tpr.I = ( m_toothPositions[ toothCounter - 33 ] as toothPos ).Rot.X ;
							tpr.J = ( m_toothPositions[ toothCounter - 33 ] as toothPos ).Rot.Y ;
							tpr.K = ( m_toothPositions[ toothCounter - 33 ] as toothPos ).Rot.Z ;
							tpr.U = ( m_toothPositions[ toothCounter - 33 ] as toothPos ).Rot.W ;
							tpr.PatientId = PatID ;

							// Here the enum value is cast straight from the counter instead of
							// being looked up on a display tooth.
							tpr.ToothNumber = (ERallatoToothNumber)(short)toothCounter ;
						}
					}
					else
					{
						// The position values changed, but NOT the rotation
						// values for the current tooth
						if ( ( m_toothTypes == EToothView.Permanent )
							|| ( m_toothTypes == EToothView.Mixed ) )
						{
							if ( toothCounter <= NUM_PERM_TEETH )
							{
								// save our position parameters
								tpr.X = ( m_toothPositions[ toothCounter - 1 ] as toothPos ).Loc.X ;
								tpr.Y = ( m_toothPositions[ toothCounter - 1 ] as toothPos ).Loc.Y ;
								tpr.Z = ( m_toothPositions[ toothCounter - 1 ] as toothPos ).Loc.Z ;
								tpr.I = 0 ;
								tpr.J = 0 ;
								tpr.K = 0 ;
								tpr.U = 1 ;
								tpr.PatientId = PatID ;

								tpr.ToothNumber = ( m_mouthFilter.AllTeeth[ toothCounter - 1 ] as DisplayTooth ).PelneroToothNumber ;
							}
							else if ( toothCounter > NUM_PERM_TEETH )
							{
								// save our position parameters
								tpr.X = ( m_toothPositions[ toothCounter - NUM_PERM_TEETH + 3 ] as toothPos ).Loc.X ;
								tpr.Y = ( m_toothPositions[ toothCounter - NUM_PERM_TEETH + 3 ] as toothPos ).Loc.Y ;
								tpr.Z = ( m_toothPositions[ toothCounter - NUM_PERM_TEETH + 3 ] as toothPos ).Loc.Z ;
								tpr.I = 0 ;
								tpr.J = 0 ;
								tpr.K = 0 ;
								tpr.U = 1 ;
								tpr.PatientId = PatID ;

								tpr.ToothNumber = ( m_mouthFilter.AllTeeth[ toothCounter - 33 ] as DisplayTooth ).PelneroToothNumber ;
							}
						}
						else if ( m_toothTypes == EToothView.Primary )
						{
							// save our position parameters
							tpr.X = ( m_toothPositions[ toothCounter - 33 ] as toothPos ).Loc.X ;
							tpr.Y = ( m_toothPositions[ toothCounter - 33 ] as toothPos ).Loc.Y ;
							tpr.Z = ( m_toothPositions[ toothCounter - 33 ] as toothPos ).Loc.Z ;
							tpr.I = 0 ;
							tpr.J = 0 ;
							tpr.K = 0 ;
							tpr.U = 1 ;
							tpr.PatientId = PatID ;

							tpr.ToothNumber = (ERallatoToothNumber)(short)toothCounter ;
						}
					}

					// Clears the flag before the next position entry so a match found for this
					// tooth does not mark the next one as having both changes.
					bBothChanged = false ;
					// Chooses between inserting and updating by the records already in
					// m_toothMovements. If a tooth is listed twice in m_positionHasChanged, the
					// same check decides again for the second entry.
					if ( !ToothRotationRecordExists( tpr.ToothNumber ) )
					{
						tpr.Save() ;
					}
					else
					{
						tpr.Update() ;
					}
				}
			}

			// Second pass, over rotation changes. Teeth present in both lists were already written
			// by the first pass, and below only the rotation-only branch calls Save or Update, so
			// they are not written twice.
			if ( m_rotationHasChanged.Count > 0 )
			{
				foreach ( int rotCounter in m_rotationHasChanged )
				{
					// Reset at the start of each rotation entry so the flag reflects only this
					// tooth.
					bBothChanged = false ;
					foreach ( int toothCounter in m_positionHasChanged )
					{
						if ( rotCounter == toothCounter )
						{
							bBothChanged = true ;
						}
					}

					if ( bBothChanged )
					{
						// The values of both the position and rotation changed
						// for the current tooth
						if ( ( m_toothTypes == EToothView.Permanent )
							|| ( m_toothTypes == EToothView.Mixed ) )
						{
							// The fields are filled the same way as in the first pass, but nothing
							// in this both-changed branch is saved.
							if ( rotCounter <= NUM_PERM_TEETH )
							{
								// save our position and rotation parameters
								tpr.X = ( m_toothPositions[ rotCounter - 1 ] as toothPos ).Loc.X ;
								tpr.Y = ( m_toothPositions[ rotCounter - 1 ] as toothPos ).Loc.Y ;
								tpr.Z = ( m_toothPositions[ rotCounter - 1 ] as toothPos ).Loc.Z ;
								tpr.I = ( m_toothPositions[ rotCounter - 1 ] as toothPos ).Rot.X ;
								tpr.J = ( m_toothPositions[ rotCounter - 1 ] as toothPos ).Rot.Y ;
								tpr.K = ( m_toothPositions[ rotCounter - 1 ] as toothPos ).Rot.Z ;
								tpr.U = ( m_toothPositions[ rotCounter - 1 ] as toothPos ).Rot.W ;
								tpr.PatientId = PatID ;

								tpr.ToothNumber = ( m_mouthFilter.AllTeeth[ rotCounter - 1 ] as DisplayTooth ).PelneroToothNumber ;
							}
							else if ( rotCounter > NUM_PERM_TEETH )
							{
								// save our position and rotation parameters
								tpr.X = ( m_toothPositions[ rotCounter - NUM_PERM_TEETH + 3 ] as toothPos ).Loc.X ;
								tpr.Y = ( m_toothPositions[ rotCounter - NUM_PERM_TEETH + 3 ] as toothPos ).Loc.Y ;
								tpr.Z = ( m_toothPositions[ rotCounter - NUM_PERM_TEETH + 3 ] as toothPos ).Loc.Z ;
								tpr.I = ( m_toothPositions[ rotCounter - 1 ] as toothPos ).Rot.X ;
								tpr.J = ( m_toothPositions[ rotCounter - 1 ] as toothPos ).Rot.Y ;
								tpr.K = ( m_toothPositions[ rotCounter - 1 ] as toothPos ).Rot.Z ;
								tpr.U = ( m_toothPositions[ rotCounter - 1 ] as toothPos ).Rot.W ;
								tpr.PatientId = PatID ;

								tpr.ToothNumber = ( m_mouthFilter.AllTeeth[ rotCounter - NUM_PERM_TEETH + 3 ] as DisplayTooth ).PelneroToothNumber ;
							}
						}
						else if ( m_toothTypes == EToothView.Primary )
						{
							// save our position and rotation parameters
							tpr.X = ( m_toothPositions[ rotCounter - 33 ] as toothPos ).Loc.X ;
							tpr.Y = ( m_toothPositions[ rotCounter - 33 ] as toothPos ).Loc.Y ;
							tpr.Z = ( m_toothPositions[ rotCounter - 33 ] as toothPos ).Loc.Z ;
							tpr.I = ( m_toothPositions[ rotCounter - 33 ] as toothPos ).Rot.X ;
							tpr.J = ( m_toothPositions[ rotCounter - 33 ] as toothPos ).Rot.Y ;
							tpr.K = ( m_toothPositions[ rotCounter - 33 ] as toothPos ).Rot.Z ;
							tpr.U = ( m_toothPositions[ rotCounter - 33 ] as toothPos ).Rot.W ;
							tpr.PatientId = PatID ;

							// In this branch the enum value is cast from the counter minus 1.
							tpr.ToothNumber = (ERallatoToothNumber)( (short)rotCounter - 1 ) ;
						}
					}
					else
					{
						// The position values did NOT change, but the rotation
						// values did
						if ( ( m_toothTypes == EToothView.Permanent )
							|| ( m_toothTypes == EToothView.Mixed ) )
						{
							if ( rotCounter <= NUM_PERM_TEETH )
							{
								// save our rotation parameters
								tpr.I = ( m_toothPositions[ rotCounter - 1 ] as toothPos ).Rot.X ;
								tpr.J = ( m_toothPositions[ rotCounter - 1 ] as toothPos ).Rot.Y ;
								tpr.K = ( m_toothPositions[ rotCounter - 1 ] as toothPos ).Rot.Z ;
								tpr.U = ( m_toothPositions[ rotCounter - 1 ] as toothPos ).Rot.W ;
								tpr.X = ( m_toothPositions[ rotCounter - 1 ] as toothPos ).Loc.X ;
								tpr.Y = ( m_toothPositions[ rotCounter - 1 ] as toothPos ).Loc.Y ;
								tpr.Z = ( m_toothPositions[ rotCounter - 1 ] as toothPos ).Loc.Z ;
								tpr.PatientId = PatID ;

								tpr.ToothNumber = ( m_mouthFilter.AllTeeth[ rotCounter - 1 ] as DisplayTooth ).PelneroToothNumber ;
							}
							else if ( rotCounter > NUM_PERM_TEETH )
							{
								// save our rotation parameters
								tpr.I = ( m_toothPositions[ rotCounter - 33 ] as toothPos ).Rot.X ;
								tpr.J = ( m_toothPositions[ rotCounter - 33 ] as toothPos ).Rot.Y ;
								tpr.K = ( m_toothPositions[ rotCounter - 33 ] as toothPos ).Rot.Z ;
								tpr.U = ( m_toothPositions[ rotCounter - 33 ] as toothPos ).Rot.W ;
								tpr.X = ( m_toothPositions[ rotCounter - NUM_PERM_TEETH + 3 ] as toothPos ).Loc.X ;
								tpr.Y = ( m_toothPositions[ rotCounter - NUM_PERM_TEETH + 3 ] as toothPos ).Loc.Y ;
								tpr.Z = ( m_toothPositions[ rotCounter - NUM_PERM_TEETH + 3 ] as toothPos ).Loc.Z ;
								tpr.PatientId = PatID ;

								tpr.ToothNumber = ( m_mouthFilter.AllTeeth[ rotCounter - 33 ] as DisplayTooth ).PelneroToothNumber ;
							}
						}
						else if ( m_toothTypes == EToothView.Primary )
						{
							// save our rotation parameters
							tpr.I = ( m_toothPositions[ rotCounter - 33 ] as toothPos ).Rot.X ;
							tpr.J = ( m_toothPositions[ rotCounter - 33 ] as toothPos ).Rot.Y ;
							tpr.K = ( m_toothPositions[ rotCounter - 33 ] as toothPos ).Rot.Z ;
							tpr.U = ( m_toothPositions[ rotCounter - 33 ] as toothPos ).Rot.W ;
							tpr.X = ( m_toothPositions[ rotCounter - 33 ] as toothPos ).Loc.X ;
							tpr.Y = ( m_toothPositions[ rotCounter - 33 ] as toothPos ).Loc.Y ;
							tpr.Z = ( m_toothPositions[ rotCounter - 33 ] as toothPos ).Loc.Z ;
							tpr.PatientId = PatID ;

							// The Primary view again takes the enum value straight from the
							// counter, as in the first pass.
							tpr.ToothNumber = (ERallatoToothNumber)(short)rotCounter ;
						}

						bBothChanged = false ;
						// Only rotation-only teeth reach this Save or Update, because it sits
						// inside the else branch.
						if ( !ToothRotationRecordExists( tpr.ToothNumber ) )
						{
							tpr.Save() ;
						}
						else
						{
							tpr.Update() ;
						}
					}
				}
			}
			// Third pass: teeth whose rotation was restored are written back with their default
			// arch location and the identity quaternion, whatever their current pose is.
			if ( m_rotationRestored.Count > 0 )
			{
				// Reset to the global default for these teeth
				foreach( int toothCounter in m_rotationRestored )
				{
					if ( ( m_toothTypes == EToothView.Permanent )
						|| ( m_toothTypes == EToothView.Mixed ) )
					{
						if ( toothCounter <= NUM_PERM_TEETH )
						{
							// Permanent counters read ArchPerms with the usual 1-based offset, so
							// counter 5 reads ArchPerms[4].
							tpr.X = ArchPerms[toothCounter - 1].X ;
							tpr.Y = ArchPerms[toothCounter - 1].Y ;
							tpr.Z = ArchPerms[toothCounter - 1].Z ;
							tpr.I = 0 ;
							tpr.J = 0 ;
							tpr.K = 0 ;
							tpr.U = 1 ;
							tpr.PatientId = PatID ;

							tpr.ToothNumber = ( m_mouthFilter.AllTeeth[ toothCounter - 1 ] as DisplayTooth ).PelneroToothNumber ;
						}
						else if ( toothCounter > NUM_PERM_TEETH )
						{
							// For counters above NUM_PERM_TEETH, ArchMixed is indexed by the raw
							// counter with no offset, so ArchMixed must hold entries at those
							// indices.
							tpr.X = ArchMixed[toothCounter].X ;
							tpr.Y = ArchMixed[toothCounter].Y ;
							tpr.Z = ArchMixed[toothCounter].Z ;
							tpr.I = 0 ;
							tpr.J = 0 ;
							tpr.K = 0 ;
							tpr.U = 1 ;
							tpr.PatientId = PatID ;

							tpr.ToothNumber = ( m_mouthFilter.AllTeeth[ toothCounter - 33 ] as DisplayTooth ).PelneroToothNumber ;
						}
					}
					else if ( m_toothTypes == EToothView.Primary )
					{
						// In the Primary view the default comes from ArchPrimarys offset by 33, so
						// counter 40 reads ArchPrimarys[7].
						tpr.X = ArchPrimarys[toothCounter - 33].X ;
						tpr.Y = ArchPrimarys[toothCounter - 33].Y ;
						tpr.Z = ArchPrimarys[toothCounter - 33].Z ;
						tpr.I = 0 ;
						tpr.J = 0 ;
						tpr.K = 0 ;
						tpr.U = 1 ;
						tpr.PatientId = PatID ;

						tpr.ToothNumber = (ERallatoToothNumber)(short)toothCounter ;
					}

					// The same insert-or-update choice as in the other passes, so restoring a
					// tooth with an existing record updates it in place.
					if ( !ToothRotationRecordExists( tpr.ToothNumber ) )
					{
						tpr.Save() ;
					}
					else
					{
						tpr.Update() ;
					}
				}
			}

			bBothChanged = false ;

			// The lists are emptied only after all three passes have read them; clearing earlier
			// would leave nothing to write, and skipping it would rewrite the same teeth on the
			// next call.
			m_rotationHasChanged.Clear() ;
			m_positionHasChanged.Clear() ;
			m_rotationRestored.Clear() ;

			// Resets the view after writing: the passes above read the edited poses from
			// m_toothPositions, so resetting first would store the defaults instead of the edits.
			SetDefaultToothPos_Rots() ;
		}

	}
}
