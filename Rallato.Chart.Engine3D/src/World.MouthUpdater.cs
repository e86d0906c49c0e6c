/*
 * Handles each mouth-change event from the chart filter: it records patient state from the sender,
 * runs a refresh pass over the current view's tooth models chosen by the event reason, and then
 * renders. On the first event it also loads the permanent, primary and adornment textures once.
 * PatientChanged resets every model in theView to defaults. DataUpdate, FullUpdate and
 * PartialUpdate first call SelectTeethModels, which refills the scene graph and sets the shared
 * m_toothTypes; each pass then reads that value to choose how a permanent tooth's slot is worked
 * out. The three update passes write dentition, visibility and crown state into scene-graph slots
 * and hand paint codes to ApplyPaintTypes with a 1-based slot. Many per-tooth writes sit in try
 * blocks that print and carry on, while lookups outside them end the event before FullRender.
 */
using System;
using System.Windows.Forms;
using Microsoft.DirectX;
using Microsoft.DirectX.Direct3D;
using Rallato.Persist.Core;
using Rallato.POAssist;
using Rallato.POAssist.Progress.Mouth;
using Rallato.POAssist.Progress;
using Rallato.PORep.Progress;
using Rallato.Controls;
using PORep = Rallato.PORep;
using Rallato.Common.Mouth;

namespace Rallato.Chart.Engine3D
{
    public partial class World
    {
        //****************************************************************************
        // Our mouth update function, which is called when a mouth event is generated
        //****************************************************************************
        public void MouthUpdater(object mouth, Rallato.POAssist.POAEventArgs e)
        {
            //make sure the patient has been sucessfully loaded
            m_mouthFilter = (IChartMouthFilter)mouth;
            // The cast above throws InvalidCastException for any sender that is not an
            // IChartMouthFilter. With no valid patient the current ID becomes -1.
            if (m_mouthFilter.Patient.IsValidPatient)
            {
                // Set from the filter on every event, before the reason is examined.
                // PatientChanged clears it again, and the three update reasons rewrite it for a
                // valid patient, so for any other reason this is the value that holds when
                // FullRender runs.
                m_patientLoaded = true;
                // PatientId is read fresh from the filter on each event rather than kept from an
                // earlier one, so the stored ID follows whatever patient the sender carries now.
                m_curPatID = m_mouthFilter.Patient.PatientId;
            }
            else
            {
                // An invalid patient is recorded as not loaded here. DataUpdate, FullUpdate and
                // PartialUpdate then take their no-patient branches, which leave these two fields
                // as set here.
                m_patientLoaded = false;
                // PatientChanged writes the same -1 below, so after either path the ID alone does
                // not show which of the two set it.
                m_curPatID = -1;
            }

            // hook up to the case high level event if we haven't yet done so
            if (!m_dentitionEventRegistered)
            {
                // The flag is set before the loads, so this block is entered only on the first
                // event this World receives. If a load throws, the flag stays set and the
                // exception leaves MouthUpdater.
                m_dentitionEventRegistered = true;
                // check to see if the textures have been loaded; only need to load once
                if (!m_TexturesLoaded)
                {
                    // The three texture sets load before the reason switch, so on the first event
                    // they are in place before any scene-graph pass or FullRender runs.
                    theView.LoadPermanentTextures(device);
                    // Primary textures are loaded whatever dentition the first patient has;
                    // nothing in this method loads them again on a later event.
                    theView.LoadPrimaryTextures(device);
                    // Adornment textures are the third set. If this call throws, the two sets
                    // above are already loaded but m_TexturesLoaded stays false.
                    theView.LoadAdornmentTextures(device);
                    // Set only after all three loads have returned. The enclosing block runs once
                    // per World, so this method does not retry a failed load on later events.
                    m_TexturesLoaded = true;
                }
            }
            //switch on changes
            //based upon the eventargs information
            switch (e.Reason)
            {
                #region PatientChanged
                // Resets the models of whatever theView is current: this case switches neither
                // level nor view and does not empty the scene graph first. The only refill comes
                // from SelectTeethModels inside the try. No paint codes are applied here, so
                // models that reset successfully keep cleared treatments until a later update
                // reason paints them.
                case EInfoChangedReason.PatientChanged:
                    {
                        //if the patient has changed then
                        //reset all the objects to their original values
                        int cnt = 0;
                        // The loaded state set at the top is always cleared here, even for a valid
                        // patient. After this event the patient counts as not loaded and the ID is
                        // -1 until a DataUpdate, FullUpdate or PartialUpdate with a valid patient
                        // sets them again.
                        m_patientLoaded = false;
                        // Both fields are cleared before model selection, so even if
                        // SelectTeethModels throws below, the event ends with the patient marked
                        // as not loaded.
                        m_curPatID = -1;

                        //select the proper teeth models here
                        try
                        {
                            // Both calls share one try. If model selection throws, moved teeth are
                            // not loaded and the error is only printed.
                            SelectTeethModels(m_mouthFilter);
                            // Reached only after SelectTeethModels has returned, and every branch
                            // of that method fills the scene graph, so this always runs against
                            // models filled for the new dentition. The bool that SelectTeethModels
                            // returns is ignored here.
                            LoadMovedTeeth();
                        }
                        catch (Exception exEsw)
                        {
                            // ToString gives the exception type, message and stack trace, with any
                            // inner exception, as one string.
                            string sw = exEsw.ToString();
                            // The error is only written to standard output. The reset loop below
                            // still runs against whatever scene graph the failed selection left
                            // behind.
                            Console.WriteLine(sw);
                        }

                        //populate the datastructure for internal use
                        //notify the engine that the patient has changed...so clear the tooth datastructure
                        //and load the other one in again
                        foreach (DisplayTooth dt in m_mouthFilter.AllTeeth)
                        {
                            // cnt counts every entry in AllTeeth, skipped ones included. It is the
                            // position used both for the conversion and as the slot for
                            // non-permanent teeth.
                            int j = ToothWindowIdConvert.To(dt.DentitionState, (short)cnt);

                            // Only permanent teeth are remapped from the converted ID. Any other
                            // dentition state keeps cnt, its list position, as its slot.
                            if (dt.DentitionState == EDentitionState.Permanent)
                            {
                                // A permanent tooth with no window ID has no model and is skipped.
                                // cnt still advances so the next tooth converts from its own
                                // position.
                                if (j == -1)
                                {
                                    // continue skips the cnt++ at the bottom of the loop body, so
                                    // the counter is advanced here to stay equal to the next
                                    // entry's position.
                                    cnt++                                    ;
                                    // The skipped tooth's models keep whatever treatments and
                                    // flags they already had; nothing in this pass touches them.
                                    continue;
                                }
                                else
                                {
                                    // Only permanent teeth are shifted. The slot is the converted
                                    // ID minus one minus NUM_PERM_TEETH, so NUM_PERM_TEETH + 1
                                    // gives slot 0. Other teeth use cnt directly as their slot.
                                    // This formula applies whatever m_toothTypes is.
                                    j--;
                                    // A converted ID of NUM_PERM_TEETH + 3 becomes NUM_PERM_TEETH
                                    // + 2 after the decrement, then 2 here. The result is not
                                    // range-checked; any failure indexing with it is caught by the
                                    // try below.
                                    j -= NUM_PERM_TEETH;
                                }
                            }

                            // A failure resetting one tooth is printed and the loop moves on to
                            // the next.
                            try
                            {
                                //reset all the data for this tooth
                                if (dt.DentitionState != EDentitionState.Permanent)
                                {
                                    //dentition state is primary
                                    (theView.m_sceneGraph[0] as toothGroup)[cnt][0].ClearToothTreatments();
                                    (theView.m_sceneGraph[0] as toothGroup)[cnt][0].SetDentition(dt.DentitionState);
                                    (theView.m_sceneGraph[0] as toothGroup)[cnt][0].ToothRemoved = false;
                                    (theView.m_sceneGraph[0] as toothGroup)[cnt][1].ToothRemoved = false;
                                    (theView.m_sceneGraph[0] as toothGroup)[cnt][0].Unerupted = false;
                                    (theView.m_sceneGraph[0] as toothGroup)[cnt][0].TextureSet = false;
                                }
                                else
                                {
                                    //dentition state is permanent
                                    (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                    (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                    (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = false;
                                    (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = false;
                                    (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = false;
                                    (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                }
                            }
                            catch (Exception exEsw)
                            {
                                // Reached when any reset write throws. One case the code itself
                                // produces is a first scene-graph node that is not a toothGroup:
                                // the as cast then yields null and indexing it throws.
                                string sw = exEsw.ToString();
                                // Printing lets the PatientChanged pass carry on, so one failed
                                // slot does not stop the remaining teeth from being reset.
                                Console.WriteLine(sw);
                            }
                            // cnt advances even after a failed reset, so later teeth keep their
                            // own positions.
                            cnt++;
                        }
                        // No paint codes are applied in this case; FullRender after the switch
                        // draws the reset models.
                        break;
                    }//end PatientChanged
                #endregion
                #region DataUpdate
                // Unlike FullUpdate and PartialUpdate, this case does not call EmptySceneGraph
                // first. The scene graph is rebuilt only through SelectTeethModels, and only for a
                // valid patient.
                case EInfoChangedReason.DataUpdate:
                    {
                        // Validity is read from the filter again rather than from the
                        // m_patientLoaded value set at the top.
                        if (m_mouthFilter.Patient.IsValidPatient)
                        {
                            // Repeats the valid-patient assignment made at the top, now inside the
                            // branch that goes on to refresh the teeth.
                            m_patientLoaded = true;
                            // The ID is stored before model selection, so it is in place even if
                            // SelectTeethModels throws. In this case that exception is not caught
                            // and ends the event before FullRender.
                            m_curPatID = m_mouthFilter.Patient.PatientId;
                            // Refills the scene graph for the chosen view and sets the shared
                            // m_toothTypes, which every mixed-versus-non-mixed test below reads.
                            // It has to run before the level switch for that test to reflect this
                            // patient. No try surrounds it here, unlike PatientChanged.
                            SelectTeethModels(m_mouthFilter);
                            // m_currentLevel decides which view is refreshed. A level without its
                            // own case falls to default and gets only the render after the outer
                            // switch.
                            switch (m_currentLevel)
                            {
                                // The linear view and any other level get no tooth updates here,
                                // though FullRender still runs at the end.
                                case ELevel.LinearView:
                                    // Nothing is written for the linear level, though
                                    // SelectTeethModels above has already refilled the scene
                                    // graph.
                                    break;
                                // The arch refresh first replays stored positions for teeth that
                                // have moved, then rewrites every tooth's models and paints.
                                case ELevel.ArchView:
                                    {
                                        // j tracks the position in AllTeeth and doubles as the
                                        // slot for non-permanent teeth. It has to rise by one for
                                        // every entry, skipped ones included.
                                        int j = 0;//first tooth to be iterated; not related to tooth number
                                        // Holds the rechecked extracted state of the tooth being
                                        // processed; it is set afresh at the start of each pass of
                                        // the loop.
                                        bool extracted = false;

                                        //only move the teeth that have already been rotated/translated
                                        theView = archView;
                                        // The arch view is made current by assignment only,
                                        // without SwitchToArchView. m_positionHasChanged holds
                                        // 1-based tooth numbers, so entry 5 moves slot 4. Both
                                        // models of the pair get the same location. These writes
                                        // are outside any try.
                                        if (m_positionHasChanged.Count > 0)
                                        {
                                            // An entry of 0 makes both index expressions -1 and
                                            // throws with no try around it, which ends the event
                                            // before FullRender. The positions are replayed after
                                            // SelectTeethModels has refilled the scene graph, so
                                            // they land on the new models.
                                            foreach (int i in m_positionHasChanged)
                                            {
                                                (theView.m_sceneGraph[0] as toothGroup)[i - 1][0].Location = (m_toothPositions[i - 1] as toothPos).Loc;
                                                (theView.m_sceneGraph[0] as toothGroup)[i - 1][1].Location = (m_toothPositions[i - 1] as toothPos).Loc;
                                            }
                                        }
                                        //fill the teeth
                                        foreach (DisplayTooth dt in m_mouthFilter.AllTeeth)
                                        {
                                            // Starts from the tooth's own flag. The loop below can
                                            // only clear it, never set it, so a tooth not flagged
                                            // extracted is never treated as extracted.
                                            extracted = dt.Extracted;
                                            // Read once and reused for the recheck and for both
                                            // paint loops, so every step sees the same array for
                                            // this tooth.
                                            PaintInformation[] aPaints = dt.PaintCodes;
                                            //redo the extracted check; it's not fully reliable and likes to be off a lot
                                            if (extracted)
                                            {
                                                // A paint code with Extracted, MissingToothNumber or
                                                // Unerupted status clears the flag, and the tooth
                                                // then takes the normal refresh. The flag stays set
                                                // only when no paint code has one of those three
                                                // statuses. A null PaintCodes throws here, outside
                                                // any try.
                                                foreach (PaintInformation paint in aPaints)
                                                {
                                                    // Only these three chart statuses clear the flag. A
                                                    // tooth flagged extracted whose paint codes all
                                                    // carry other statuses keeps the flag in this pass.
                                                    if (paint.ChartStatus == PORep.EChartStatus.Extracted || paint.ChartStatus == PORep.EChartStatus.MissingToothNumber || paint.ChartStatus == PORep.EChartStatus.Unerupted)
                                                    {
                                                        // No break follows, so later paint codes are still
                                                        // examined, but none of them can set the flag back
                                                        // to true.
                                                        extracted = false;
                                                    }
                                                }
                                            }
                                            // The conversion takes the tooth's list position cast
                                            // to short, not its tooth number. A result of -1 marks
                                            // a permanent tooth with no model slot.
                                            int id = ToothWindowIdConvert.To(dt.DentitionState, (short)j);
                                            // Mixed and non-mixed views place permanent teeth
                                            // differently. Non-permanent teeth always use j as
                                            // their slot.
                                            if (m_toothTypes == EToothView.Mixed)
                                            {
                                                // In the mixed view a permanent tooth is still
                                                // tested for a window ID, but that ID is then
                                                // replaced by the tooth's own position.
                                                if (dt.DentitionState == EDentitionState.Permanent)
                                                {
                                                    // A permanent tooth with no window ID has no model
                                                    // and gets no writes or paints. j still advances so
                                                    // later teeth keep their list positions.
                                                    if (id == -1)
                                                    {
                                                        // Matches the j++ at the end of the loop body, which
                                                        // continue skips, so the next entry still converts
                                                        // from its own position.
                                                        j++;
                                                        // The next entry in AllTeeth is taken. This tooth
                                                        // gets no model writes and no paints.
                                                        continue;
                                                    }
                                                    // In the mixed view the converted ID only decides
                                                    // whether the tooth is skipped. The slot comes from
                                                    // dt.ToothPosition minus one, so position 5 uses
                                                    // slot 4 and is painted as 5.
                                                    id = (int)dt.ToothPosition;
                                                    // ToothPosition is cast to int before the decrement,
                                                    // so position 1 maps to slot 0 and position 8 to
                                                    // slot 7.
                                                    id--;
                                                }
                                                //if it's not extracted then it can be seen
                                                if (!extracted)
                                                {
                                                    // A failure writing this tooth's models is printed
                                                    // and the tooth's writes stop there. The loop
                                                    // carries on, and the paint loop below still runs
                                                    // for this tooth.
                                                    try
                                                    {
                                                        // A non-permanent tooth is written at j, its list
                                                        // position, in the mixed view as in the non-mixed
                                                        // one; only permanent teeth use id.
                                                        if (dt.DentitionState != EDentitionState.Permanent)
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                        }
                                                        else
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                        }
                                                    }
                                                    catch (Exception exEsw)
                                                    {
                                                        // Catches a failure in any of the model writes
                                                        // above. Writes already made for this tooth before
                                                        // the failure stay in place.
                                                        string sw = exEsw.ToString();
                                                        // After printing, control falls through to the paint
                                                        // loop for this tooth.
                                                        Console.WriteLine(sw);
                                                    }
                                                }
                                                else
                                                {
                                                    // A tooth still treated as extracted has both models
                                                    // flagged removed. Its treatments and dentition are
                                                    // left as they were, but its paints are still
                                                    // applied below.
                                                    if (dt.DentitionState != EDentitionState.Permanent)
                                                    {
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = true;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = true;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                    }
                                                    else
                                                    {
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = true;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = true;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                    }
                                                }
                                                // ApplyPaintTypes takes a 1-based slot: id + 1 for
                                                // permanent teeth and j + 1 for the rest. It runs
                                                // even when the model writes above failed. A null
                                                // PaintCodes throws here, outside any try.
                                                if (dt.DentitionState == EDentitionState.Permanent)
                                                {
                                                    // The extracted path just above has no try, so a
                                                    // failed write there ends the event before this loop
                                                    // is reached. Each paint code is applied in array
                                                    // order; an empty array applies nothing to this
                                                    // tooth.
                                                    foreach (PaintInformation pi in aPaints)
                                                    {
                                                        // id + 1 turns the 0-based slot back into a 1-based
                                                        // one. In the mixed view it equals the tooth's
                                                        // ToothPosition, since id was that position minus
                                                        // one.
                                                        ApplyPaintTypes(dt, pi, id + 1);
                                                    }
                                                }
                                                else
                                                {
                                                    // Non-permanent teeth are painted by list position
                                                    // whether they took the visible or the extracted
                                                    // path above.
                                                    foreach (PaintInformation pi in aPaints)
                                                    {
                                                        // j + 1 is the 1-based list position: the third
                                                        // entry in AllTeeth, with j at 2, is painted as 3.
                                                        ApplyPaintTypes(dt, pi, j + 1);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Outside the mixed view, permanent teeth are placed
                                                // through the converted window ID rather than
                                                // through ToothPosition.
                                                if (dt.DentitionState == EDentitionState.Permanent)
                                                {
                                                    // No window ID means no model: the tooth is skipped,
                                                    // with j still advanced.
                                                    if (id == -1)
                                                    {
                                                        // Keeps j equal to the list position for the next
                                                        // entry, since continue bypasses the increment at
                                                        // the end of the loop body.
                                                        j++;
                                                        // The tooth is passed over entirely, including the
                                                        // camera setup further down.
                                                        continue;
                                                    }
                                                    // In non-mixed views a permanent tooth's slot is the
                                                    // converted ID minus one minus NUM_PERM_TEETH. A
                                                    // converted ID of NUM_PERM_TEETH + 1 gives slot 0,
                                                    // and NUM_PERM_TEETH + 5 gives slot 4, which is
                                                    // painted as 5 below.
                                                    id--;
                                                    // The result goes straight into the scene-graph
                                                    // index with no range check. A converted ID of
                                                    // NUM_PERM_TEETH itself gives -1 here.
                                                    id -= NUM_PERM_TEETH;
                                                }
                                                //if it's not extracted then it can be seen
                                                if (!extracted)
                                                {
                                                    // A failure writing this tooth's models is printed;
                                                    // its paints are still applied below.
                                                    try
                                                    {
                                                        // The same writes as in the mixed branch; only the
                                                        // way id was derived for permanent teeth differs.
                                                        if (dt.DentitionState != EDentitionState.Permanent)
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                        }
                                                        else
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                        }
                                                    }
                                                    catch (Exception exEsw)
                                                    {
                                                        // A failure writing this tooth's models is printed.
                                                        // The camera setup and paints below still run for
                                                        // it.
                                                        string sw = exEsw.ToString();
                                                        // Execution carries on with the aspect-ratio step
                                                        // below.
                                                        Console.WriteLine(sw);
                                                    }
                                                }
                                                else
                                                {
                                                    // An extracted tooth gets both models flagged
                                                    // removed, with no treatment clearing or dentition
                                                    // change. Its paints are still applied below.
                                                    if (dt.DentitionState != EDentitionState.Permanent)
                                                    {
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = true;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = true;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                    }
                                                    else
                                                    {
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = true;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = true;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                    }
                                                }
                                                // get the aspect ratio of the window
                                                float aspectRatio = m_teethWinForm.Width / (float)m_teethWinForm.Height;
                                                // setup the camera to the aspect ratio
                                                m_camera.SetupCamera(ref device, aspectRatio);
                                                // In the non-mixed arch pass, the camera setup above
                                                // repeats for every tooth with the same aspect ratio
                                                // before painting. The float cast makes an 800 by
                                                // 600 form give about 1.33. A zero height gives
                                                // infinity or NaN rather than an exception.
                                                if (dt.DentitionState == EDentitionState.Permanent)
                                                {
                                                    // In this branch the paints come after the camera
                                                    // setup. The mixed branch above paints without any
                                                    // camera setup.
                                                    foreach (PaintInformation pi in aPaints)
                                                    {
                                                        // A converted ID of NUM_PERM_TEETH + 2 leaves id at
                                                        // 1 here, so the slot passed is 2.
                                                        ApplyPaintTypes(dt, pi, id + 1);
                                                    }
                                                }
                                                else
                                                {
                                                    // Non-permanent teeth take j + 1 here too; the
                                                    // extracted and visible paths share this loop.
                                                    foreach (PaintInformation pi in aPaints)
                                                    {
                                                        // The first entry in AllTeeth, with j at 0, is
                                                        // painted with slot 1.
                                                        ApplyPaintTypes(dt, pi, j + 1);
                                                    }
                                                }
                                            }
                                            // j advances once per list entry, skipped ones
                                            // included, so it always equals the entry's position
                                            // in AllTeeth.
                                            j++;
                                        }
                                        // Leaves the level switch; FullRender runs after the
                                        // reason switch.
                                        break;
                                    }
                                // The 3D refresh does not replay stored positions from
                                // m_positionHasChanged, unlike the arch refresh above.
                                case ELevel.ThreeDView:
                                    {
                                        // j is the list position of the current entry and the slot
                                        // for non-permanent teeth.
                                        int j = 0;
                                        // Set from each tooth before it is read.
                                        bool extracted = false;

                                        // This case calls SwitchTo3DView but does not assign
                                        // theView itself. The writes below go to whatever view is
                                        // current after that call.
                                        SwitchTo3DView();
                                        //fill the teeth
                                        foreach (DisplayTooth dt in m_mouthFilter.AllTeeth)
                                        {
                                            // The tooth's own flag is the starting point; only the
                                            // paint-status check below can clear it.
                                            extracted = dt.Extracted;
                                            // Captured once, so the recheck and the paint loops
                                            // use the same array.
                                            PaintInformation[] aPaints = dt.PaintCodes;
                                            //redo the extracted check; it's not fully reliable and likes to be off a lot
                                            if (extracted)
                                            {
                                                // The extracted flag is cleared when any paint code
                                                // has Extracted, MissingToothNumber or Unerupted
                                                // status.
                                                foreach (PaintInformation paint in aPaints)
                                                {
                                                    // Only these three chart statuses clear the flag;
                                                    // other statuses leave it set.
                                                    if (paint.ChartStatus == PORep.EChartStatus.Extracted || paint.ChartStatus == PORep.EChartStatus.MissingToothNumber || paint.ChartStatus == PORep.EChartStatus.Unerupted)
                                                    {
                                                        // No break follows, and later paint codes cannot set
                                                        // the flag back to true.
                                                        extracted = false;
                                                    }
                                                }
                                            }
                                            // The conversion takes the list position cast to
                                            // short; -1 marks a permanent tooth with no slot.
                                            int id = ToothWindowIdConvert.To(dt.DentitionState, (short)j);
                                            // Mixed and non-mixed views place permanent teeth
                                            // differently; non-permanent teeth always use j.
                                            if (m_toothTypes == EToothView.Mixed)
                                            {
                                                // In the mixed view, the window ID of a permanent
                                                // tooth only decides whether the tooth is skipped.
                                                if (dt.DentitionState == EDentitionState.Permanent)
                                                {
                                                    // No window ID means no model: the tooth is skipped,
                                                    // with j still advanced.
                                                    if (id == -1)
                                                    {
                                                        // Advanced here because continue skips the increment
                                                        // at the end of the loop body.
                                                        j++;
                                                        // No model writes or paints are made for this tooth.
                                                        continue;
                                                    }
                                                    // In the mixed view the slot is dt.ToothPosition
                                                    // minus one; position 5 uses slot 4.
                                                    id = (int)dt.ToothPosition;
                                                    // Position 1 maps to slot 0 and position 10 to slot
                                                    // 9.
                                                    id--;
                                                }
                                                //if it's not extracted then it can be seen
                                                if (!extracted)
                                                {
                                                    // A failure writing this tooth's models is printed;
                                                    // its paints are still applied below.
                                                    try
                                                    {
                                                        // Non-permanent teeth are written at their list
                                                        // position j.
                                                        if (dt.DentitionState != EDentitionState.Permanent)
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                        }
                                                        else
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                        }
                                                    }
                                                    catch (Exception exEsw)
                                                    {
                                                        // Catches a failure in any of this tooth's model
                                                        // writes; earlier writes for the tooth remain.
                                                        string sw = exEsw.ToString();
                                                        // The paint loop below still runs for the tooth
                                                        // after the error is printed.
                                                        Console.WriteLine(sw);
                                                    }
                                                }
                                                else
                                                {
                                                    // An extracted tooth gets both models flagged
                                                    // removed, with no treatment clearing or dentition
                                                    // change. Its paints are still applied below.
                                                    if (dt.DentitionState != EDentitionState.Permanent)
                                                    {
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = true;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = true;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                    }
                                                    else
                                                    {
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = true;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = true;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                    }
                                                }
                                                // Paints take the 1-based slot and run even if the
                                                // model writes above failed.
                                                if (dt.DentitionState == EDentitionState.Permanent)
                                                {
                                                    // A permanent tooth in the mixed view is painted at
                                                    // its ToothPosition, since id + 1 undoes the
                                                    // decrement above.
                                                    foreach (PaintInformation pi in aPaints)
                                                    {
                                                        // Each paint code is handed over in array order with
                                                        // the same slot.
                                                        ApplyPaintTypes(dt, pi, id + 1);
                                                    }
                                                }
                                                else
                                                {
                                                    // Non-permanent teeth in the mixed view are painted
                                                    // by list position.
                                                    foreach (PaintInformation pi in aPaints)
                                                    {
                                                        // j + 1 is the 1-based list position of this entry.
                                                        ApplyPaintTypes(dt, pi, j + 1);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Non-mixed placement of permanent teeth starts from
                                                // the converted window ID.
                                                if (dt.DentitionState == EDentitionState.Permanent)
                                                {
                                                    // No window ID means no model: the tooth is skipped,
                                                    // with j still advanced.
                                                    if (id == -1)
                                                    {
                                                        // Keeps j in step with the list position because
                                                        // continue skips the loop's own increment.
                                                        j++;
                                                        // This tooth gets no writes and no paints.
                                                        continue;
                                                    }
                                                    // Non-mixed permanent slot: converted ID minus one
                                                    // minus NUM_PERM_TEETH. NUM_PERM_TEETH + 1 gives
                                                    // slot 0.
                                                    id--;
                                                    // A converted ID of NUM_PERM_TEETH + 4 gives slot 3
                                                    // here.
                                                    id -= NUM_PERM_TEETH;
                                                }
                                                //if it's not extracted then it can be seen
                                                if (!extracted)
                                                {
                                                    // A failure writing this tooth's models is printed;
                                                    // its paints are still applied below.
                                                    try
                                                    {
                                                        // The same writes as the mixed branch; only id's
                                                        // derivation differs for permanent teeth.
                                                        if (dt.DentitionState != EDentitionState.Permanent)
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                        }
                                                        else
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                        }
                                                    }
                                                    catch (Exception exEsw)
                                                    {
                                                        // Catches a failure in this tooth's model writes;
                                                        // writes made before it stay.
                                                        string sw = exEsw.ToString();
                                                        // Execution falls through to this tooth's paints.
                                                        Console.WriteLine(sw);
                                                    }
                                                }
                                                else
                                                {
                                                    // An extracted tooth gets both models flagged
                                                    // removed, with no treatment clearing or dentition
                                                    // change. Its paints are still applied below.
                                                    if (dt.DentitionState != EDentitionState.Permanent)
                                                    {
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = true;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = true;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                    }
                                                    else
                                                    {
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = true;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = true;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                    }
                                                }
                                                // Paints take the 1-based slot: for a permanent
                                                // tooth, the converted ID minus NUM_PERM_TEETH.
                                                if (dt.DentitionState == EDentitionState.Permanent)
                                                {
                                                    // Unlike the arch pass, this non-mixed 3D branch
                                                    // paints without setting up the camera first.
                                                    foreach (PaintInformation pi in aPaints)
                                                    {
                                                        // A converted ID of NUM_PERM_TEETH + 7 leaves id at
                                                        // 6, so the slot passed is 7.
                                                        ApplyPaintTypes(dt, pi, id + 1);
                                                    }
                                                }
                                                else
                                                {
                                                    // Non-permanent teeth are painted by list position.
                                                    foreach (PaintInformation pi in aPaints)
                                                    {
                                                        // The fifth entry, with j at 4, is painted as 5.
                                                        ApplyPaintTypes(dt, pi, j + 1);
                                                    }
                                                }
                                            }
                                            // j advances once per entry, keeping it equal to the
                                            // position in AllTeeth.
                                            j++;
                                        }
                                        // Leaves the level switch; FullRender follows the reason
                                        // switch.
                                        break;
                                    }
                                // Levels without a case of their own get no tooth writes for a
                                // data update.
                                default:
                                    // Only the render after the outer switch runs for such a
                                    // level.
                                    break;
                            }
                        }
                        else
                        {
                            // With no valid patient, no tooth is reset here, unlike FullUpdate and
                            // PartialUpdate; only SetupViews runs.
                            SetupViews();
                        }


                        // Ends DataUpdate; FullRender runs next.
                        break;
                    }//end DataUpdate
                #endregion
                #region FullUpdate
                // Empties the scene graph, reselects models, stores saved tooth placements and
                // then rewrites every tooth in the current level, switching to that level's view
                // first.
                case EInfoChangedReason.FullUpdate:
                    {
                        // The scene graph is emptied first, for valid and invalid patients alike.
                        EmptySceneGraph();
                        // Inside this case e.Reason is already FullUpdate, so the branch taken
                        // rests on IsValidPatient. A valid patient gets model selection, placement
                        // loading and the level refresh; an invalid one gets the reset loop in the
                        // else branch.
                        if (e.Reason == EInfoChangedReason.FullUpdate && m_mouthFilter.Patient.IsValidPatient)
                        {
                            // Validity is read from the filter once more before any field is
                            // changed.
                            if (m_mouthFilter.Patient.IsValidPatient)
                            {
                                // Marks the patient as loaded again after the values set at the
                                // top of the method.
                                m_patientLoaded = true;
                                // The ID stored here is the same one passed to the placement query
                                // just below.
                                m_curPatID = m_mouthFilter.Patient.PatientId;
                                // Refills the emptied scene graph and sets the shared m_toothTypes
                                // before the placement loop and the level switch use the state it
                                // leaves. No try surrounds the call in this case.
                                SelectTeethModels(m_mouthFilter);
                                // No try surrounds this call either, so an exception from it ends
                                // the event before placements are read and before FullRender.
                                LoadMovedTeeth();
                                // Stored placements are read after LoadMovedTeeth has run. Every
                                // tooth with a record therefore gets its rotation and location
                                // overwritten with the stored values.
                                m_toothMovements = ToothPlacementRecord.GetToothToothPlacementInfoForPatient(null, m_mouthFilter.Patient.PatientId);
                                int i = 0;
                                // A null result means no stored placements, and the positions are
                                // left as they are.
                                if (m_toothMovements != null)
                                {
                                    // Records are applied in the order returned. When two records
                                    // carry the same tooth number, the later one's values replace
                                    // the earlier ones.
                                    foreach (ToothPlacementRecord tmr in m_toothMovements)
                                    {
                                        // ToothNumber is cast to int before mapping. A tooth
                                        // number equal to NUM_PERM_TEETH takes the minus-one
                                        // branch and lands in slot NUM_PERM_TEETH - 1.
                                        int idx = (int)tmr.ToothNumber;
                                        // Record tooth numbers up to NUM_PERM_TEETH map to the
                                        // number minus one, so tooth 1 goes to slot 0. Higher
                                        // numbers have 33 subtracted, so 40 goes to slot 7 when 40
                                        // exceeds NUM_PERM_TEETH. Because toothPos is used with
                                        // "as", it is a reference type, and the field writes below
                                        // land directly in the object held by m_toothPositions. A
                                        // number of 0, or one that maps outside m_toothPositions,
                                        // throws here with no try around it, and the exception
                                        // leaves MouthUpdater before FullRender.
                                        if (idx > NUM_PERM_TEETH)
                                            idx -= 33;
                                        else
                                            idx -= 1;
                                        (m_toothPositions[idx] as toothPos).m_rot.X = (float)tmr.I;
                                        (m_toothPositions[idx] as toothPos).m_rot.Y = (float)tmr.J;
                                        (m_toothPositions[idx] as toothPos).m_rot.Z = (float)tmr.K;
                                        (m_toothPositions[idx] as toothPos).m_rot.W = (float)tmr.U;
                                        (m_toothPositions[idx] as toothPos).m_loc.X = (float)tmr.X;
                                        (m_toothPositions[idx] as toothPos).m_loc.Y = (float)tmr.Y;
                                        (m_toothPositions[idx] as toothPos).m_loc.Z = (float)tmr.Z;
                                        i++;
                                    }
                                }
                            }
                            // The level switch runs after the placements are stored, for whichever
                            // level is current at that point.
                            switch (m_currentLevel)
                            {
                                // The linear view and any other level get no tooth updates here,
                                // but the positions loaded above are kept.
                                case ELevel.LinearView:
                                    // Linear level: nothing more is done, but the refilled scene
                                    // graph and the stored placements remain.
                                    break;
                                // Arch refresh for a full update. Unlike DataUpdate, no positions
                                // are replayed from m_positionHasChanged here.
                                case ELevel.ArchView:
                                    {
                                        // j is the list position of the current entry and the slot
                                        // for non-permanent teeth.
                                        int j = 0;
                                        // Reassigned from each tooth before it is read.
                                        bool extracted = false;

                                        // SwitchToArchView runs before theView is assigned, and
                                        // all writes below go to archView.
                                        SwitchToArchView();
                                        theView = archView;
                                        //fill the teeth
                                        foreach (DisplayTooth dt in m_mouthFilter.AllTeeth)
                                        {
                                            // Starting point for the recheck; the two steps below
                                            // can only clear it.
                                            extracted = dt.Extracted;
                                            // Captured once and used for the recheck, the length
                                            // test and the paint loops.
                                            PaintInformation[] aPaints = dt.PaintCodes;
                                            //redo the extracted check; it's not fully reliable and likes to be off a lot
                                            if (extracted)
                                            {
                                                // The extracted flag is cleared when any paint code
                                                // has Extracted, MissingToothNumber or Unerupted
                                                // status. The length test below clears it for any
                                                // remaining paints as well.
                                                foreach (PaintInformation paint in aPaints)
                                                {
                                                    // Only these three chart statuses clear the flag in
                                                    // this first step.
                                                    if (paint.ChartStatus == PORep.EChartStatus.Extracted || paint.ChartStatus == PORep.EChartStatus.MissingToothNumber || paint.ChartStatus == PORep.EChartStatus.Unerupted)
                                                    {
                                                        // No break; later paint codes cannot set the flag
                                                        // back.
                                                        extracted = false;
                                                    }
                                                }
                                            }
                                            // A tooth flagged extracted that has any paint code at
                                            // all is refreshed like a visible one. After this
                                            // step, extracted stays true only for a tooth with no
                                            // paint codes. DataUpdate has no such step, so there
                                            // an extracted tooth whose only paints carry other
                                            // statuses is still marked removed.
                                            if (extracted && aPaints.Length > 0)
                                            {
                                                // Example: an extracted tooth whose single paint
                                                // code has some other chart status survives the
                                                // first step still flagged; this clears it, and the
                                                // tooth takes the visible path.
                                                extracted = false;
                                            }

                                            // The conversion takes the list position cast to
                                            // short; -1 marks a permanent tooth with no slot.
                                            int id = ToothWindowIdConvert.To(dt.DentitionState, (short)j);
                                            // Mixed and non-mixed views place permanent teeth
                                            // differently; non-permanent teeth always use j.
                                            if (m_toothTypes == EToothView.Mixed)
                                            {
                                                // In the mixed view, a permanent tooth's window ID
                                                // only decides whether it is skipped.
                                                if (dt.DentitionState == EDentitionState.Permanent)
                                                {
                                                    // No window ID means no model: the tooth is skipped,
                                                    // with j still advanced.
                                                    if (id == -1)
                                                    {
                                                        // Advanced here because continue skips the increment
                                                        // at the end of the loop body.
                                                        j++;
                                                        // This tooth gets no model writes and no paints.
                                                        continue;
                                                    }
                                                    // In the mixed view the slot is dt.ToothPosition
                                                    // minus one; position 5 uses slot 4.
                                                    id = (int)dt.ToothPosition;
                                                    // Position 1 maps to slot 0 and position 3 to slot
                                                    // 2.
                                                    id--;
                                                }
                                                //if it's not extracted then it can be seen
                                                if (!extracted)
                                                {
                                                    // A failure here is printed, and it also skips the
                                                    // crown override; paints still run below.
                                                    try
                                                    {
                                                        // Non-permanent teeth are written at j. The crown
                                                        // check inside reads the tooth's original extracted
                                                        // flag, not the rechecked one.
                                                        if (dt.DentitionState != EDentitionState.Permanent)
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                            // This tests dt.Extracted itself, not the rechecked
                                                            // flag. So it fires for an extracted tooth whose
                                                            // paint codes cleared that flag. The Count > 1 test
                                                            // guards the [1] index. These writes come after the
                                                            // general ones above, so they override the
                                                            // visibility those just set.
                                                            if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[j].getArray().Count > 1)
                                                            {
                                                                // Either helper is enough: a crown-like paint type,
                                                                // or a countersink or bridge-pontic type. Example:
                                                                // an extracted tooth whose only paint code is VENEER
                                                                // reaches the visible path through the length test,
                                                                // passes this check and is given the crown treatment
                                                                // below.
                                                                if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                {
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = true;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = true;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][0].Hide = false;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][0].Type = Etooth_Adornments.CROWN;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][1].Hide = true;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                            // dt.Extracted is read again here rather than the
                                                            // rechecked flag. When a crown paint is present,
                                                            // these writes override the visibility set just
                                                            // above.
                                                            if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[j].getArray().Count > 1)
                                                            {
                                                                // When this passes, model 0 is unhidden and typed
                                                                // CROWN, model 1 is hidden, and both are flagged
                                                                // removed, replacing the Hidden-based values written
                                                                // just above.
                                                                if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                {
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = true;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = true;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][0].Hide = false;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][0].Type = Etooth_Adornments.CROWN;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][1].Hide = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    catch (Exception exEsw)
                                                    {
                                                        // Catches failures from the general writes and from
                                                        // the crown override alike; writes already made
                                                        // stay.
                                                        string sw = exEsw.ToString();
                                                        // The paint loop below still runs for this tooth.
                                                        Console.WriteLine(sw);
                                                    }
                                                }
                                                else
                                                {
                                                    // A tooth still flagged extracted here has no paint
                                                    // codes. It is reset like a visible tooth and takes
                                                    // its visibility from dt.Hidden. These writes are
                                                    // outside the try, so an index failure leaves
                                                    // MouthUpdater.
                                                    if (dt.DentitionState != EDentitionState.Permanent)
                                                    {
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                    }
                                                    else
                                                    {
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                    }
                                                }
                                                // Paints take the 1-based slot and run even if the
                                                // model writes above failed.
                                                if (dt.DentitionState == EDentitionState.Permanent)
                                                {
                                                    // The mixed arch pass paints without a camera setup,
                                                    // unlike the non-mixed branch below. A tooth that
                                                    // took the extracted branch has an empty aPaints, so
                                                    // this loop applies nothing for it.
                                                    foreach (PaintInformation pi in aPaints)
                                                    {
                                                        // id + 1 equals the tooth's ToothPosition in the
                                                        // mixed view.
                                                        ApplyPaintTypes(dt, pi, id + 1);
                                                    }
                                                }
                                                else
                                                {
                                                    // Non-permanent teeth are painted by list position;
                                                    // an empty array paints nothing.
                                                    foreach (PaintInformation pi in aPaints)
                                                    {
                                                        // The second entry, with j at 1, is painted as 2.
                                                        ApplyPaintTypes(dt, pi, j + 1);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Non-mixed placement of permanent teeth starts from
                                                // the converted window ID.
                                                if (dt.DentitionState == EDentitionState.Permanent)
                                                {
                                                    // No window ID means no model: the tooth is skipped,
                                                    // with j still advanced.
                                                    if (id == -1)
                                                    {
                                                        // Keeps j equal to the list position because
                                                        // continue skips the increment at the end.
                                                        j++;
                                                        // This tooth gets no writes, no camera setup and no
                                                        // paints.
                                                        continue;
                                                    }
                                                    // Non-mixed permanent slot: converted ID minus one
                                                    // minus NUM_PERM_TEETH. NUM_PERM_TEETH + 1 gives
                                                    // slot 0.
                                                    id--;
                                                    // A converted ID of NUM_PERM_TEETH + 9 gives slot 8
                                                    // here.
                                                    id -= NUM_PERM_TEETH;
                                                }
                                                //if it's not extracted then it can be seen
                                                if (!extracted)
                                                {
                                                    // A failure here is printed, and it also skips the
                                                    // crown override; paints still run below.
                                                    try
                                                    {
                                                        // Non-permanent teeth are written at j, followed by
                                                        // the crown check on the original extracted flag.
                                                        if (dt.DentitionState != EDentitionState.Permanent)
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                            // As in the mixed branch, the original dt.Extracted
                                                            // is tested. The Count > 1 test guards the [1]
                                                            // index, and the writes override the Hidden-based
                                                            // visibility set above.
                                                            if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[j].getArray().Count > 1)
                                                            {
                                                                // Passes when any paint code is crown-like or is a
                                                                // countersink or bridge-pontic type; an empty
                                                                // PaintCodes makes both helpers false.
                                                                if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                {
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = true;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = true;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][0].Hide = false;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][0].Type = Etooth_Adornments.CROWN;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][1].Hide = true;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                            // The original dt.Extracted is tested. When a crown
                                                            // paint is present, these writes override the
                                                            // visibility just set.
                                                            if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[j].getArray().Count > 1)
                                                            {
                                                                // When this passes, the permanent slot's model 0 is
                                                                // unhidden and typed CROWN and model 1 hidden, with
                                                                // both flagged removed.
                                                                if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                {
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = true;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = true;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][0].Hide = false;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][0].Type = Etooth_Adornments.CROWN;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][1].Hide = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    catch (Exception exEsw)
                                                    {
                                                        // Catches failures from both the general writes and
                                                        // the crown override.
                                                        string sw = exEsw.ToString();
                                                        // The camera setup and paints below still run for
                                                        // this tooth.
                                                        Console.WriteLine(sw);
                                                    }
                                                }
                                                else
                                                {
                                                    // An extracted tooth with no paint codes is reset
                                                    // like a visible one. These writes are outside any
                                                    // try.
                                                    if (dt.DentitionState != EDentitionState.Permanent)
                                                    {
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                    }
                                                    else
                                                    {
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                    }
                                                }
                                                // get the aspect ratio of the window
                                                float aspectRatio = m_teethWinForm.Width / (float)m_teethWinForm.Height;
                                                // setup the camera to the aspect ratio
                                                m_camera.SetupCamera(ref device, aspectRatio);
                                                // The camera setup above repeats for each tooth in
                                                // this non-mixed arch pass. A zero form height gives
                                                // infinity or NaN, not an exception.
                                                if (dt.DentitionState == EDentitionState.Permanent)
                                                {
                                                    // For a tooth that took the extracted branch,
                                                    // aPaints is empty, so nothing is painted for it.
                                                    foreach (PaintInformation pi in aPaints)
                                                    {
                                                        // A converted ID of NUM_PERM_TEETH + 3 leaves id at
                                                        // 2, so the slot passed is 3.
                                                        ApplyPaintTypes(dt, pi, id + 1);
                                                    }
                                                }
                                                else
                                                {
                                                    // Non-permanent teeth are painted by list position.
                                                    foreach (PaintInformation pi in aPaints)
                                                    {
                                                        // j + 1 is the 1-based list position of this entry.
                                                        ApplyPaintTypes(dt, pi, j + 1);
                                                    }
                                                }
                                            }
                                            // j advances once per entry, keeping it equal to the
                                            // position in AllTeeth.
                                            j++;
                                        }
                                        // Leaves the level switch; FullRender follows.
                                        break;
                                    }
                                // 3D refresh for a full update: the same per-tooth steps as the
                                // arch case, with no camera setup in either branch.
                                case ELevel.ThreeDView:
                                    {
                                        // j is the list position of the current entry and the slot
                                        // for non-permanent teeth.
                                        int j = 0;
                                        // Reassigned from each tooth before it is read.
                                        bool extracted = false;

                                        // SwitchTo3DView runs before theView is assigned, and all
                                        // writes below go to threeDview.
                                        SwitchTo3DView();
                                        theView = threeDview;
                                        //fill the teeth
                                        foreach (DisplayTooth dt in m_mouthFilter.AllTeeth)
                                        {
                                            // Starting point for the recheck; only the steps below
                                            // can clear it.
                                            extracted = dt.Extracted;
                                            // Captured once and used for the recheck, the length
                                            // test and the paint loops.
                                            PaintInformation[] aPaints = dt.PaintCodes;
                                            //redo the extracted check; it's not fully reliable and likes to be off a lot
                                            if (extracted)
                                            {
                                                // The extracted flag is cleared when any paint code
                                                // has Extracted, MissingToothNumber or Unerupted
                                                // status.
                                                foreach (PaintInformation paint in aPaints)
                                                {
                                                    // Only these three chart statuses clear the flag in
                                                    // this first step.
                                                    if (paint.ChartStatus == PORep.EChartStatus.Extracted || paint.ChartStatus == PORep.EChartStatus.MissingToothNumber || paint.ChartStatus == PORep.EChartStatus.Unerupted)
                                                    {
                                                        // No break follows; later codes cannot set the flag
                                                        // back.
                                                        extracted = false;
                                                    }
                                                }
                                            }
                                            // Any paint code clears the extracted flag, so it
                                            // survives only for a tooth with no paint codes.
                                            if (extracted && aPaints.Length > 0)
                                            {
                                                // After this, only a tooth flagged extracted with an
                                                // empty PaintCodes array reaches the extracted
                                                // branch below.
                                                extracted = false;
                                            }

                                            // The conversion takes the list position cast to
                                            // short; -1 marks a permanent tooth with no slot.
                                            int id = ToothWindowIdConvert.To(dt.DentitionState, (short)j);
                                            // Mixed and non-mixed views place permanent teeth
                                            // differently; non-permanent teeth always use j.
                                            if (m_toothTypes == EToothView.Mixed)
                                            {
                                                // In the mixed view, a permanent tooth's window ID
                                                // only decides whether it is skipped.
                                                if (dt.DentitionState == EDentitionState.Permanent)
                                                {
                                                    // No window ID means no model: the tooth is skipped,
                                                    // with j still advanced.
                                                    if (id == -1)
                                                    {
                                                        // Advanced here because continue skips the loop's
                                                        // own increment.
                                                        j++;
                                                        // This tooth gets no writes and no paints.
                                                        continue;
                                                    }
                                                    // In the mixed view the slot is dt.ToothPosition
                                                    // minus one; position 5 uses slot 4.
                                                    id = (int)dt.ToothPosition;
                                                    // Position 1 maps to slot 0 and position 6 to slot
                                                    // 5.
                                                    id--;
                                                }
                                                //if it's not extracted then it can be seen
                                                if (!extracted)
                                                {
                                                    // A failure here is printed, and it also skips the
                                                    // crown override; paints still run below.
                                                    try
                                                    {
                                                        // Non-permanent teeth are written at j, followed by
                                                        // the crown check on the original extracted flag.
                                                        if (dt.DentitionState != EDentitionState.Permanent)
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                            // The original dt.Extracted is tested, not the
                                                            // rechecked flag. Count > 1 guards the [1] index,
                                                            // and the crown writes override the visibility set
                                                            // above.
                                                            if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[j].getArray().Count > 1)
                                                            {
                                                                // Passes when any paint code is crown-like or is a
                                                                // countersink or bridge-pontic type.
                                                                if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                {
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = true;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = true;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][0].Hide = false;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][0].Type = Etooth_Adornments.CROWN;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][1].Hide = true;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                            // The same crown override applies to the permanent
                                                            // slot. Count > 1 on that slot guards its [1] index.
                                                            if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[id].getArray().Count > 1)
                                                            {
                                                                // When this passes, model 0 of the permanent slot is
                                                                // unhidden and typed CROWN, model 1 hidden, and both
                                                                // flagged removed.
                                                                if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                {
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = true;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = true;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][0].Hide = false;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][0].Type = Etooth_Adornments.CROWN;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][1].Hide = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    catch (Exception exEsw)
                                                    {
                                                        // Catches failures from the general writes and the
                                                        // crown override alike.
                                                        string sw = exEsw.ToString();
                                                        // The paint loop below still runs for this tooth.
                                                        Console.WriteLine(sw);
                                                    }
                                                }
                                                else
                                                {
                                                    // An extracted tooth with no paint codes is reset
                                                    // like a visible one. These writes are outside any
                                                    // try.
                                                    if (dt.DentitionState != EDentitionState.Permanent)
                                                    {
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                    }
                                                    else
                                                    {
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                    }
                                                }
                                                // Paints take the 1-based slot and run even if the
                                                // model writes above failed.
                                                if (dt.DentitionState == EDentitionState.Permanent)
                                                {
                                                    // A tooth that took the extracted branch has an
                                                    // empty aPaints, so this loop applies nothing for
                                                    // it.
                                                    foreach (PaintInformation pi in aPaints)
                                                    {
                                                        // id + 1 equals the tooth's ToothPosition in the
                                                        // mixed view.
                                                        ApplyPaintTypes(dt, pi, id + 1);
                                                    }
                                                }
                                                else
                                                {
                                                    // Non-permanent teeth are painted by list position.
                                                    foreach (PaintInformation pi in aPaints)
                                                    {
                                                        // The fourth entry, with j at 3, is painted as 4.
                                                        ApplyPaintTypes(dt, pi, j + 1);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                // Non-mixed placement of permanent teeth starts from
                                                // the converted window ID.
                                                if (dt.DentitionState == EDentitionState.Permanent)
                                                {
                                                    // No window ID means no model: the tooth is skipped,
                                                    // with j still advanced.
                                                    if (id == -1)
                                                    {
                                                        // Keeps j equal to the list position because
                                                        // continue skips the increment at the end.
                                                        j++;
                                                        // This tooth gets no writes and no paints.
                                                        continue;
                                                    }
                                                    // Non-mixed permanent slot: converted ID minus one
                                                    // minus NUM_PERM_TEETH. NUM_PERM_TEETH + 1 gives
                                                    // slot 0.
                                                    id--;
                                                    // A converted ID of NUM_PERM_TEETH + 2 gives slot 1
                                                    // here.
                                                    id -= NUM_PERM_TEETH;
                                                }
                                                //if it's not extracted then it can be seen
                                                if (!extracted)
                                                {
                                                    // A failure here is printed, and it also skips the
                                                    // crown override; paints still run below.
                                                    try
                                                    {
                                                        // Non-permanent teeth are written at j, followed by
                                                        // the crown check on the original extracted flag.
                                                        if (dt.DentitionState != EDentitionState.Permanent)
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                            // The original dt.Extracted is tested. Count > 1
                                                            // guards [1], and the crown writes override the
                                                            // visibility set above.
                                                            if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[j].getArray().Count > 1)
                                                            {
                                                                // Passes when any paint code is crown-like or is a
                                                                // countersink or bridge-pontic type.
                                                                if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                {
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = true;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = true;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][0].Hide = false;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][0].Type = Etooth_Adornments.CROWN;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[j][1].Hide = true;
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                            // The same crown override applies to the permanent
                                                            // slot, guarded by that slot's Count > 1.
                                                            if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[id].getArray().Count > 1)
                                                            {
                                                                // When this passes, the permanent slot's model 0 is
                                                                // unhidden and typed CROWN, model 1 hidden, and both
                                                                // flagged removed.
                                                                if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                {
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = true;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = true;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][0].Hide = false;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][0].Type = Etooth_Adornments.CROWN;
                                                                    (theView.m_sceneGraph[0] as toothGroup)[id][1].Hide = true;
                                                                }
                                                            }
                                                        }
                                                    }
                                                    catch (Exception exEsw)
                                                    {
                                                        // Catches failures from both the general writes and
                                                        // the crown override.
                                                        string sw = exEsw.ToString();
                                                        // The paint loop below still runs for this tooth.
                                                        Console.WriteLine(sw);
                                                    }
                                                }
                                                else
                                                {
                                                    // An extracted tooth with no paint codes is reset
                                                    // like a visible one. These writes are outside any
                                                    // try.
                                                    if (dt.DentitionState != EDentitionState.Permanent)
                                                    {
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                    }
                                                    else
                                                    {
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                    }
                                                }
                                                // Paints take the 1-based slot: for a permanent
                                                // tooth, the converted ID minus NUM_PERM_TEETH.
                                                if (dt.DentitionState == EDentitionState.Permanent)
                                                {
                                                    // An empty aPaints, which is always the case on the
                                                    // extracted branch here, paints nothing.
                                                    foreach (PaintInformation pi in aPaints)
                                                    {
                                                        // A converted ID of NUM_PERM_TEETH + 6 leaves id at
                                                        // 5, so the slot passed is 6.
                                                        ApplyPaintTypes(dt, pi, id + 1);
                                                    }
                                                }
                                                else
                                                {
                                                    // Non-permanent teeth are painted by list position.
                                                    foreach (PaintInformation pi in aPaints)
                                                    {
                                                        // j + 1 is the 1-based list position of this entry.
                                                        ApplyPaintTypes(dt, pi, j + 1);
                                                    }
                                                }
                                            }
                                            // j advances once per entry, keeping it equal to the
                                            // position in AllTeeth.
                                            j++;
                                        }
                                        // Leaves the level switch; FullRender follows.
                                        break;
                                    }
                                // Levels without a case of their own get no tooth writes for a
                                // full update, though the scene graph has been emptied and
                                // refilled.
                                default:
                                    // Only the render after the outer switch runs for such a
                                    // level.
                                    break;
                            }
                        }
                        else
                        {
                            //reset all the data for this tooth
                            int j = 0;
                            // With no valid patient, every model [0] is reset: treatments cleared,
                            // dentition set, not removed and not unerupted. Model [1] keeps
                            // whatever removed flag it had, unlike the PatientChanged reset, which
                            // clears both.
                            foreach (DisplayTooth dt in m_mouthFilter.AllTeeth)
                            {
                                // The conversion takes the list position; -1 marks a permanent
                                // tooth with no slot.
                                int id = ToothWindowIdConvert.To(dt.DentitionState, (short)j);
                                // Even in this reset, a permanent tooth needs a window ID to get a
                                // slot.
                                if (dt.DentitionState == EDentitionState.Permanent)
                                {
                                    // No window ID means no model: the tooth is skipped, with j
                                    // still advanced.
                                    if (id == -1)
                                    {
                                        // Advanced here because continue skips the increment after
                                        // the try.
                                        j++;
                                        // This tooth's models are left as they are.
                                        continue;
                                    }
                                    // The non-mixed slot formula is used here even when the view
                                    // is mixed: converted ID minus one minus NUM_PERM_TEETH.
                                    id--;
                                    // A converted ID of NUM_PERM_TEETH + 6 gives slot 5, and
                                    // NUM_PERM_TEETH + 1 gives slot 0.
                                    id -= NUM_PERM_TEETH;
                                }
                                // Each tooth has its own try, so a failed reset is printed and the
                                // next tooth is still tried.
                                try
                                {
                                    // An empty scene graph skips the writes for every tooth
                                    // instead of failing at index 0.
                                    if (theView.m_sceneGraph.Count > 0)
                                    {
                                        // Non-permanent teeth are reset at their list position j.
                                        if (dt.DentitionState != EDentitionState.Permanent)
                                        {
                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = false;
                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = false;
                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                        }
                                        else
                                        {
                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = false;
                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = false;
                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                        }
                                    }
                                }
                                catch (Exception exEsw)
                                {
                                    // Catches a failure resetting this tooth; writes already made
                                    // for it stay.
                                    string sw = exEsw.ToString();
                                    // The loop moves on to the next tooth after printing.
                                    Console.WriteLine(sw);
                                }
                                // Advanced after the try, so a failed reset does not shift the
                                // next tooth's slot.
                                j++;
                            }
                            // Runs once, after every tooth has been reset, and before FullRender.
                            SetupViews();
                        }
                        // Ends FullUpdate; FullRender runs next.
                        break;
                    }//end FullUpdate
                #endregion
                #region PartialUpdate
                // Like FullUpdate, except that TeethModified specifics restrict the rewrite to the
                // teeth named in e.ModifiedObjects, while other specifics rewrite every tooth in
                // the current level. No stored placements are loaded in this case.
                case EInfoChangedReason.PartialUpdate:
                    {
                        // The scene graph is emptied first. Only the TeethModified path below
                        // refills it.
                        EmptySceneGraph();
                        // With an invalid patient, the else branch resets models to defaults
                        // instead of applying paint codes.
                        if (m_mouthFilter.Patient.IsValidPatient)
                        {
                            // Marks the patient as loaded again after the values set at the top of
                            // the method.
                            m_patientLoaded = true;
                            // The ID is stored before model selection, so it is in place even if
                            // SelectTeethModels throws.
                            m_curPatID = m_mouthFilter.Patient.PatientId;
                            // Fills the emptied scene graph for the chosen view and sets the
                            // shared m_toothTypes before either refresh path reads it. No try
                            // surrounds the call.
                            SelectTeethModels(m_mouthFilter);
                            // With TeethModified only the listed teeth are rewritten, and the
                            // scene graph is then refilled. Any other specifics refresh every
                            // tooth, and that path does not call FillSceneGraph.
                            if (e.Specifics == EPOAEventSpecifics.TeethModified)
                            {
                                //only the modified teeth are refreshed
                                switch (m_currentLevel)
                                {
                                    // The linear view and any other level get no tooth updates
                                    // here.
                                    case ELevel.LinearView:
                                        // Nothing more is written for the linear level on a
                                        // modified-teeth update.
                                        break;
                                    // Modified-teeth arch refresh: teeth are looked up by tooth
                                    // number rather than walked in list order.
                                    case ELevel.ArchView:
                                        {
                                            // j is overwritten from each tooth number at the top
                                            // of the loop, so its starting value is not read.
                                            int j = 0;
                                            // Reassigned from each listed tooth before it is read.
                                            bool extracted = false;

                                            // No SwitchToArchView call precedes this; archView is
                                            // made current by assignment alone.
                                            theView = archView;
                                            // Each element must be a boxed short. Unboxing to
                                            // short throws InvalidCastException for a boxed int or
                                            // any other type, and a ModifiedObjects that is null
                                            // or not an object[] throws before the loop starts.
                                            // Nothing in this method catches either exception.
                                            foreach (short toothNumber in (object[])e.ModifiedObjects)
                                            {
                                                // Tooth numbers arrive 1-based, so tooth 12 reads
                                                // AllTeeth entry 11. That same index is the model
                                                // slot for a non-permanent tooth. No range check is
                                                // made before the lookup below, and that lookup is
                                                // outside any try.
                                                j = toothNumber - 1;
                                                // A tooth number of 0 gives index -1 and throws
                                                // here, ending the event before FullRender. The cast
                                                // throws too if the entry is not a DisplayTooth.
                                                DisplayTooth dt = (DisplayTooth)m_mouthFilter.AllTeeth[j];
                                                // Starting point for the recheck; the two steps
                                                // below can only clear it.
                                                extracted = dt.Extracted;
                                                // Captured once and used for the recheck, the length
                                                // test and the paint loops.
                                                PaintInformation[] aPaints = dt.PaintCodes;
                                                //redo the extracted check; it's not fully reliable and likes to be off a lot
                                                if (extracted)
                                                {
                                                    // The extracted flag is cleared when any paint code
                                                    // has Extracted, MissingToothNumber or Unerupted
                                                    // status.
                                                    foreach (PaintInformation paint in aPaints)
                                                    {
                                                        // Only these three chart statuses clear the flag in
                                                        // this first step.
                                                        if (paint.ChartStatus == PORep.EChartStatus.Extracted || paint.ChartStatus == PORep.EChartStatus.MissingToothNumber || paint.ChartStatus == PORep.EChartStatus.Unerupted)
                                                        {
                                                            // No break follows; later codes cannot set the flag
                                                            // back.
                                                            extracted = false;
                                                        }
                                                    }
                                                }
                                                // Any paint code clears the extracted flag, so it
                                                // survives only for a tooth with no paint codes.
                                                if (extracted && aPaints.Length > 0)
                                                {
                                                    // After this, only a listed tooth with no paint
                                                    // codes at all stays flagged extracted.
                                                    extracted = false;
                                                }

                                                // The conversion takes the event's tooth number
                                                // minus one; -1 marks a permanent tooth with no
                                                // slot.
                                                int id = ToothWindowIdConvert.To(dt.DentitionState, (short)j);
                                                // Mixed and non-mixed views place permanent teeth
                                                // differently; non-permanent teeth use the event's
                                                // tooth number minus one.
                                                if (m_toothTypes == EToothView.Mixed)
                                                {
                                                    // In the mixed view, a listed permanent tooth's slot
                                                    // comes from its ToothPosition; the tooth number
                                                    // only chose which AllTeeth entry to read.
                                                    if (dt.DentitionState == EDentitionState.Permanent)
                                                    {
                                                        // No window ID means no model; this listed tooth
                                                        // gets no writes or paints.
                                                        if (id == -1)
                                                        {
                                                            j++;
                                                            // The next listed tooth number is taken; this one
                                                            // gets no writes or paints.
                                                            continue;
                                                        }
                                                        // In the mixed view the slot is dt.ToothPosition
                                                        // minus one, not the tooth number from the event.
                                                        id = (int)dt.ToothPosition;
                                                        // Position 7 maps to slot 6.
                                                        id--;
                                                    }
                                                    //if it's not extracted then it can be seen
                                                    if (!extracted)
                                                    {
                                                        // A failure here is printed, and it also skips the
                                                        // crown override; paints still run below.
                                                        try
                                                        {
                                                            // A listed non-permanent tooth is written at its
                                                            // tooth number minus one.
                                                            if (dt.DentitionState != EDentitionState.Permanent)
                                                            {
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                                // The original dt.Extracted is tested, not the
                                                                // rechecked flag. Count > 1 guards [1], and the
                                                                // crown writes override the visibility set above.
                                                                if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[j].getArray().Count > 1)
                                                                {
                                                                    // Passes when any paint code is crown-like or is a
                                                                    // countersink or bridge-pontic type.
                                                                    if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                    {
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Hide = false;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Type = Etooth_Adornments.CROWN;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].Hide = true;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                                // The same crown override applies to the permanent
                                                                // slot, guarded by that slot's Count > 1.
                                                                if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[id].getArray().Count > 1)
                                                                {
                                                                    // When this passes, the permanent slot's model 0 is
                                                                    // unhidden and typed CROWN, model 1 hidden, and both
                                                                    // flagged removed.
                                                                    if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                    {
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Hide = false;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Type = Etooth_Adornments.CROWN;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].Hide = true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch (Exception exEsw)
                                                        {
                                                            // Catches failures from the general writes and the
                                                            // crown override alike.
                                                            string sw = exEsw.ToString();
                                                            // The paint loop below still runs for this listed
                                                            // tooth.
                                                            Console.WriteLine(sw);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // An extracted tooth with no paint codes is reset
                                                        // like a visible one. These writes are outside any
                                                        // try.
                                                        if (dt.DentitionState != EDentitionState.Permanent)
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                        }
                                                        else
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                        }
                                                    }
                                                    // Paints take the 1-based slot and run even if the
                                                    // model writes above failed.
                                                    if (dt.DentitionState == EDentitionState.Permanent)
                                                    {
                                                        // A tooth that took the extracted branch has an
                                                        // empty aPaints, so nothing is painted for it.
                                                        foreach (PaintInformation pi in aPaints)
                                                        {
                                                            // id + 1 equals the tooth's ToothPosition in the
                                                            // mixed view.
                                                            ApplyPaintTypes(dt, pi, id + 1);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Non-permanent listed teeth are painted by tooth
                                                        // number.
                                                        foreach (PaintInformation pi in aPaints)
                                                        {
                                                            // Tooth number 12, with j at 11, is painted with
                                                            // slot 12.
                                                            ApplyPaintTypes(dt, pi, j + 1);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Non-mixed placement of a listed permanent tooth
                                                    // starts from the converted window ID.
                                                    if (dt.DentitionState == EDentitionState.Permanent)
                                                    {
                                                        // No window ID means no model; this listed tooth
                                                        // gets no writes or paints.
                                                        if (id == -1)
                                                        {
                                                            j++;
                                                            // The next listed tooth number is taken; this one
                                                            // gets no writes, camera setup or paints.
                                                            continue;
                                                        }
                                                        // Non-mixed permanent slot: converted ID minus one
                                                        // minus NUM_PERM_TEETH. NUM_PERM_TEETH + 1 gives
                                                        // slot 0.
                                                        id--;
                                                        // A converted ID of NUM_PERM_TEETH + 8 gives slot 7
                                                        // here.
                                                        id -= NUM_PERM_TEETH;
                                                    }
                                                    //if it's not extracted then it can be seen
                                                    if (!extracted)
                                                    {
                                                        // A failure here is printed, and it also skips the
                                                        // crown override; paints still run below.
                                                        try
                                                        {
                                                            // A listed non-permanent tooth is written at its
                                                            // tooth number minus one, followed by the crown
                                                            // check on the original extracted flag.
                                                            if (dt.DentitionState != EDentitionState.Permanent)
                                                            {
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                                // The original dt.Extracted is tested. Count > 1
                                                                // guards [1], and the crown writes override the
                                                                // visibility set above.
                                                                if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[j].getArray().Count > 1)
                                                                {
                                                                    // Passes when any paint code is crown-like or is a
                                                                    // countersink or bridge-pontic type.
                                                                    if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                    {
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Hide = false;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Type = Etooth_Adornments.CROWN;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].Hide = true;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                                // The same crown override applies to the permanent
                                                                // slot, guarded by that slot's Count > 1.
                                                                if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[id].getArray().Count > 1)
                                                                {
                                                                    // When this passes, the permanent slot's model 0 is
                                                                    // unhidden and typed CROWN, model 1 hidden, and both
                                                                    // flagged removed.
                                                                    if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                    {
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Hide = false;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Type = Etooth_Adornments.CROWN;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].Hide = true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch (Exception exEsw)
                                                        {
                                                            // Catches failures from both the general writes and
                                                            // the crown override.
                                                            string sw = exEsw.ToString();
                                                            // The camera setup and paints below still run for
                                                            // this listed tooth.
                                                            Console.WriteLine(sw);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // An extracted tooth with no paint codes is reset
                                                        // like a visible one. These writes are outside any
                                                        // try.
                                                        if (dt.DentitionState != EDentitionState.Permanent)
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                        }
                                                        else
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                        }
                                                    }
                                                    // get the aspect ratio of the window
                                                    float aspectRatio = m_teethWinForm.Width / (float)m_teethWinForm.Height;
                                                    // setup the camera to the aspect ratio
                                                    m_camera.SetupCamera(ref device, aspectRatio);
                                                    // The camera setup above repeats for each modified
                                                    // tooth in this non-mixed arch pass. A zero form
                                                    // height gives infinity or NaN, not an exception.
                                                    if (dt.DentitionState == EDentitionState.Permanent)
                                                    {
                                                        // An empty aPaints, which always holds on the
                                                        // extracted branch here, paints nothing.
                                                        foreach (PaintInformation pi in aPaints)
                                                        {
                                                            // A converted ID of NUM_PERM_TEETH + 4 leaves id at
                                                            // 3, so the slot passed is 4.
                                                            ApplyPaintTypes(dt, pi, id + 1);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Non-permanent listed teeth are painted by tooth
                                                        // number.
                                                        foreach (PaintInformation pi in aPaints)
                                                        {
                                                            // j + 1 gives back the tooth number taken from the
                                                            // event.
                                                            ApplyPaintTypes(dt, pi, j + 1);
                                                        }
                                                    }
                                                }
                                                j++;
                                            }
                                            // The scene graph is refilled only after every listed
                                            // tooth has been written.
                                            FillSceneGraph();
                                            // Leaves the level switch after the refill; FullRender
                                            // follows.
                                            break;
                                        }
                                    // Modified-teeth 3D refresh: the same per-tooth steps as the
                                    // arch case, with no camera setup.
                                    case ELevel.ThreeDView:
                                        {
                                            // j is overwritten from each tooth number at the top
                                            // of the loop.
                                            int j = 0;
                                            // Reassigned from each listed tooth before it is read.
                                            bool extracted = false;

                                            // No SwitchTo3DView call precedes this; threeDview is
                                            // made current by assignment alone.
                                            theView = threeDview;
                                            // Same rule as the arch pass: the modified objects
                                            // must be boxed shorts in an object[], or the cast
                                            // throws uncaught.
                                            foreach (short toothNumber in (object[])e.ModifiedObjects)
                                            {
                                                // Tooth number minus one gives both the AllTeeth
                                                // index and the slot for non-permanent teeth; tooth
                                                // 12 uses index 11.
                                                j = toothNumber - 1;
                                                // A tooth number of 0 gives index -1 and throws here
                                                // with no try around it, ending the event before
                                                // FullRender.
                                                DisplayTooth dt = (DisplayTooth)m_mouthFilter.AllTeeth[j];
                                                // Starting point for the recheck; the two steps
                                                // below can only clear it.
                                                extracted = dt.Extracted;
                                                // Captured once and used for the recheck, the length
                                                // test and the paint loops.
                                                PaintInformation[] aPaints = dt.PaintCodes;
                                                //redo the extracted check; it's not fully reliable and likes to be off a lot
                                                if (extracted)
                                                {
                                                    // The extracted flag is cleared when any paint code
                                                    // has Extracted, MissingToothNumber or Unerupted
                                                    // status.
                                                    foreach (PaintInformation paint in aPaints)
                                                    {
                                                        // Only these three chart statuses clear the flag in
                                                        // this first step.
                                                        if (paint.ChartStatus == PORep.EChartStatus.Extracted || paint.ChartStatus == PORep.EChartStatus.MissingToothNumber || paint.ChartStatus == PORep.EChartStatus.Unerupted)
                                                        {
                                                            // No break follows; later codes cannot set the flag
                                                            // back.
                                                            extracted = false;
                                                        }
                                                    }
                                                }
                                                // Any paint code clears the extracted flag, so it
                                                // survives only for a tooth with no paint codes.
                                                if (extracted && aPaints.Length > 0)
                                                {
                                                    // After this, only a listed tooth with no paint
                                                    // codes stays flagged extracted.
                                                    extracted = false;
                                                }

                                                // The conversion takes the event's tooth number
                                                // minus one; -1 marks a permanent tooth with no
                                                // slot.
                                                int id = ToothWindowIdConvert.To(dt.DentitionState, (short)j);
                                                // Mixed and non-mixed views place permanent teeth
                                                // differently; non-permanent teeth use the event's
                                                // tooth number minus one.
                                                if (m_toothTypes == EToothView.Mixed)
                                                {
                                                    // In the mixed view, a listed permanent tooth's slot
                                                    // comes from its ToothPosition.
                                                    if (dt.DentitionState == EDentitionState.Permanent)
                                                    {
                                                        // No window ID means no model; this listed tooth
                                                        // gets no writes or paints.
                                                        if (id == -1)
                                                        {
                                                            j++;
                                                            // The next listed tooth number is taken; this one
                                                            // gets no writes or paints.
                                                            continue;
                                                        }
                                                        // In the mixed view the slot is dt.ToothPosition
                                                        // minus one, not the tooth number from the event.
                                                        id = (int)dt.ToothPosition;
                                                        // Position 2 maps to slot 1.
                                                        id--;
                                                    }
                                                    //if it's not extracted then it can be seen
                                                    if (!extracted)
                                                    {
                                                        // A failure here is printed, and it also skips the
                                                        // crown override; paints still run below.
                                                        try
                                                        {
                                                            // A listed non-permanent tooth is written at its
                                                            // tooth number minus one.
                                                            if (dt.DentitionState != EDentitionState.Permanent)
                                                            {
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                                // The original dt.Extracted is tested, not the
                                                                // rechecked flag. Count > 1 guards [1], and the
                                                                // crown writes override the visibility set above.
                                                                if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[j].getArray().Count > 1)
                                                                {
                                                                    // Passes when any paint code is crown-like or is a
                                                                    // countersink or bridge-pontic type.
                                                                    if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                    {
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Hide = false;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Type = Etooth_Adornments.CROWN;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].Hide = true;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                                // The same crown override applies to the permanent
                                                                // slot, guarded by that slot's Count > 1.
                                                                if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[id].getArray().Count > 1)
                                                                {
                                                                    // When this passes, the permanent slot's model 0 is
                                                                    // unhidden and typed CROWN, model 1 hidden, and both
                                                                    // flagged removed.
                                                                    if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                    {
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Hide = false;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Type = Etooth_Adornments.CROWN;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].Hide = true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch (Exception exEsw)
                                                        {
                                                            // Catches failures from the general writes and the
                                                            // crown override alike.
                                                            string sw = exEsw.ToString();
                                                            // The paint loop below still runs for this listed
                                                            // tooth.
                                                            Console.WriteLine(sw);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // An extracted tooth with no paint codes is reset
                                                        // like a visible one. These writes are outside any
                                                        // try.
                                                        if (dt.DentitionState != EDentitionState.Permanent)
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                        }
                                                        else
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                        }
                                                    }
                                                    // Paints take the 1-based slot and run even if the
                                                    // model writes above failed.
                                                    if (dt.DentitionState == EDentitionState.Permanent)
                                                    {
                                                        // A tooth that took the extracted branch has an
                                                        // empty aPaints, so nothing is painted for it.
                                                        foreach (PaintInformation pi in aPaints)
                                                        {
                                                            // id + 1 equals the tooth's ToothPosition in the
                                                            // mixed view.
                                                            ApplyPaintTypes(dt, pi, id + 1);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Non-permanent listed teeth are painted by tooth
                                                        // number.
                                                        foreach (PaintInformation pi in aPaints)
                                                        {
                                                            // Tooth number 4, with j at 3, is painted with slot
                                                            // 4.
                                                            ApplyPaintTypes(dt, pi, j + 1);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Non-mixed placement of a listed permanent tooth
                                                    // starts from the converted window ID.
                                                    if (dt.DentitionState == EDentitionState.Permanent)
                                                    {
                                                        // No window ID means no model; this listed tooth
                                                        // gets no writes or paints.
                                                        if (id == -1)
                                                        {
                                                            j++;
                                                            // The next listed tooth number is taken; this one
                                                            // gets no writes or paints.
                                                            continue;
                                                        }
                                                        // Non-mixed permanent slot: converted ID minus one
                                                        // minus NUM_PERM_TEETH. NUM_PERM_TEETH + 1 gives
                                                        // slot 0.
                                                        id--;
                                                        // A converted ID of NUM_PERM_TEETH + 10 gives slot 9
                                                        // here.
                                                        id -= NUM_PERM_TEETH;
                                                    }
                                                    //if it's not extracted then it can be seen
                                                    if (!extracted)
                                                    {
                                                        // A failure here is printed, and it also skips the
                                                        // crown override; paints still run below.
                                                        try
                                                        {
                                                            // A listed non-permanent tooth is written at its
                                                            // tooth number minus one, followed by the crown
                                                            // check on the original extracted flag.
                                                            if (dt.DentitionState != EDentitionState.Permanent)
                                                            {
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                                // The original dt.Extracted is tested. Count > 1
                                                                // guards [1], and the crown writes override the
                                                                // visibility set above.
                                                                if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[j].getArray().Count > 1)
                                                                {
                                                                    // Passes when any paint code is crown-like or is a
                                                                    // countersink or bridge-pontic type.
                                                                    if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                    {
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Hide = false;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Type = Etooth_Adornments.CROWN;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].Hide = true;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                                // The same crown override applies to the permanent
                                                                // slot, guarded by that slot's Count > 1.
                                                                if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[id].getArray().Count > 1)
                                                                {
                                                                    // When this passes, the permanent slot's model 0 is
                                                                    // unhidden and typed CROWN, model 1 hidden, and both
                                                                    // flagged removed.
                                                                    if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                    {
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Hide = false;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Type = Etooth_Adornments.CROWN;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].Hide = true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch (Exception exEsw)
                                                        {
                                                            // Catches failures from both the general writes and
                                                            // the crown override.
                                                            string sw = exEsw.ToString();
                                                            // The paint loop below still runs for this listed
                                                            // tooth.
                                                            Console.WriteLine(sw);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // An extracted tooth with no paint codes is reset
                                                        // like a visible one. These writes are outside any
                                                        // try.
                                                        if (dt.DentitionState != EDentitionState.Permanent)
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                        }
                                                        else
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                        }
                                                    }
                                                    // Paints take the 1-based slot: for a permanent
                                                    // tooth, the converted ID minus NUM_PERM_TEETH.
                                                    if (dt.DentitionState == EDentitionState.Permanent)
                                                    {
                                                        // An empty aPaints, which always holds on the
                                                        // extracted branch here, paints nothing.
                                                        foreach (PaintInformation pi in aPaints)
                                                        {
                                                            // A converted ID of NUM_PERM_TEETH + 5 leaves id at
                                                            // 4, so the slot passed is 5.
                                                            ApplyPaintTypes(dt, pi, id + 1);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Non-permanent listed teeth are painted by tooth
                                                        // number.
                                                        foreach (PaintInformation pi in aPaints)
                                                        {
                                                            // j + 1 gives back the tooth number taken from the
                                                            // event.
                                                            ApplyPaintTypes(dt, pi, j + 1);
                                                        }
                                                    }
                                                }
                                                j++;
                                            }
                                            // The scene graph is refilled only after every listed
                                            // tooth has been written.
                                            FillSceneGraph();
                                            // Leaves the level switch after the refill; FullRender
                                            // follows.
                                            break;
                                        }
                                    // Levels without a case of their own get no tooth writes on a
                                    // modified-teeth update.
                                    default:
                                        // Only the render after the outer switch runs for such a
                                        // level.
                                        break;
                                }
                            }
                            else
                            {
                                //refresh all the teeth
                                switch (m_currentLevel)
                                {
                                    // The linear view and any other level get no tooth updates
                                    // here.
                                    case ELevel.LinearView:
                                        // Nothing more is written for the linear level when every
                                        // tooth is refreshed.
                                        break;
                                    // Whole-mouth arch refresh for a partial update whose
                                    // specifics are not TeethModified; the scene graph is not
                                    // refilled at its end.
                                    case ELevel.ArchView:
                                        {
                                            // j is the list position of the current entry and the
                                            // slot for non-permanent teeth.
                                            int j = 0;
                                            // Reassigned from each tooth before it is read.
                                            bool extracted = false;

                                            // No SwitchToArchView call precedes this, unlike
                                            // FullUpdate; archView is made current by assignment
                                            // alone.
                                            theView = archView;
                                            // Every entry in AllTeeth is visited in list order,
                                            // whatever the event's ModifiedObjects holds.
                                            foreach (DisplayTooth dt in m_mouthFilter.AllTeeth)
                                            {
                                                // Starting point for the recheck; the two steps
                                                // below can only clear it.
                                                extracted = dt.Extracted;
                                                // Captured once and used for the recheck, the length
                                                // test and the paint loops.
                                                PaintInformation[] aPaints = dt.PaintCodes;
                                                //redo the extracted check; it's not fully reliable and likes to be off a lot
                                                if (extracted)
                                                {
                                                    // The extracted flag is cleared when any paint code
                                                    // has Extracted, MissingToothNumber or Unerupted
                                                    // status.
                                                    foreach (PaintInformation paint in aPaints)
                                                    {
                                                        // Only these three chart statuses clear the flag in
                                                        // this first step.
                                                        if (paint.ChartStatus == PORep.EChartStatus.Extracted || paint.ChartStatus == PORep.EChartStatus.MissingToothNumber || paint.ChartStatus == PORep.EChartStatus.Unerupted)
                                                        {
                                                            // No break follows; later codes cannot set the flag
                                                            // back.
                                                            extracted = false;
                                                        }
                                                    }
                                                }
                                                // Any paint code clears the extracted flag, so it
                                                // survives only for a tooth with no paint codes.
                                                if (extracted && aPaints.Length > 0)
                                                {
                                                    // After this, only a tooth with no paint codes stays
                                                    // flagged extracted.
                                                    extracted = false;
                                                }

                                                // The conversion takes the list position cast to
                                                // short; -1 marks a permanent tooth with no slot.
                                                int id = ToothWindowIdConvert.To(dt.DentitionState, (short)j);
                                                // Mixed and non-mixed views place permanent teeth
                                                // differently; non-permanent teeth always use j.
                                                if (m_toothTypes == EToothView.Mixed)
                                                {
                                                    // In the mixed view, a permanent tooth's window ID
                                                    // only decides whether it is skipped.
                                                    if (dt.DentitionState == EDentitionState.Permanent)
                                                    {
                                                        // No window ID means no model: the tooth is skipped,
                                                        // with j still advanced.
                                                        if (id == -1)
                                                        {
                                                            // Advanced here because continue skips the loop's
                                                            // own increment.
                                                            j++;
                                                            // This tooth gets no writes and no paints.
                                                            continue;
                                                        }
                                                        // In the mixed view the slot is dt.ToothPosition
                                                        // minus one; position 5 uses slot 4.
                                                        id = (int)dt.ToothPosition;
                                                        // Position 1 maps to slot 0 and position 9 to slot
                                                        // 8.
                                                        id--;
                                                    }
                                                    //if it's not extracted then it can be seen
                                                    if (!extracted)
                                                    {
                                                        // A failure here is printed, and it also skips the
                                                        // crown override; paints still run below.
                                                        try
                                                        {
                                                            // Non-permanent teeth are written at j, followed by
                                                            // the crown check on the original extracted flag.
                                                            if (dt.DentitionState != EDentitionState.Permanent)
                                                            {
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                                // The original dt.Extracted is tested, not the
                                                                // rechecked flag. Count > 1 guards [1], and the
                                                                // crown writes override the visibility set above.
                                                                if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[j].getArray().Count > 1)
                                                                {
                                                                    // Passes when any paint code is crown-like or is a
                                                                    // countersink or bridge-pontic type.
                                                                    if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                    {
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Hide = false;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Type = Etooth_Adornments.CROWN;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].Hide = true;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                                // The same crown override applies to the permanent
                                                                // slot, guarded by that slot's Count > 1.
                                                                if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[id].getArray().Count > 1)
                                                                {
                                                                    // When this passes, the permanent slot's model 0 is
                                                                    // unhidden and typed CROWN, model 1 hidden, and both
                                                                    // flagged removed.
                                                                    if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                    {
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Hide = false;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Type = Etooth_Adornments.CROWN;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].Hide = true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch (Exception exEsw)
                                                        {
                                                            // Catches failures from the general writes and the
                                                            // crown override alike.
                                                            string sw = exEsw.ToString();
                                                            // The paint loop below still runs for this tooth.
                                                            Console.WriteLine(sw);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // An extracted tooth with no paint codes is reset
                                                        // like a visible one. These writes are outside any
                                                        // try.
                                                        if (dt.DentitionState != EDentitionState.Permanent)
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                        }
                                                        else
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                        }
                                                    }
                                                    // Paints take the 1-based slot and run even if the
                                                    // model writes above failed.
                                                    if (dt.DentitionState == EDentitionState.Permanent)
                                                    {
                                                        // A tooth that took the extracted branch has an
                                                        // empty aPaints, so nothing is painted for it.
                                                        foreach (PaintInformation pi in aPaints)
                                                        {
                                                            // id + 1 equals the tooth's ToothPosition in the
                                                            // mixed view.
                                                            ApplyPaintTypes(dt, pi, id + 1);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Non-permanent teeth are painted by list position.
                                                        foreach (PaintInformation pi in aPaints)
                                                        {
                                                            // The sixth entry, with j at 5, is painted as 6.
                                                            ApplyPaintTypes(dt, pi, j + 1);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Non-mixed placement of permanent teeth starts from
                                                    // the converted window ID.
                                                    if (dt.DentitionState == EDentitionState.Permanent)
                                                    {
                                                        // No window ID means no model: the tooth is skipped,
                                                        // with j still advanced.
                                                        if (id == -1)
                                                        {
                                                            // Keeps j equal to the list position because
                                                            // continue skips the increment at the end.
                                                            j++;
                                                            // This tooth gets no writes, camera setup or paints.
                                                            continue;
                                                        }
                                                        // Non-mixed permanent slot: converted ID minus one
                                                        // minus NUM_PERM_TEETH. NUM_PERM_TEETH + 1 gives
                                                        // slot 0.
                                                        id--;
                                                        // A converted ID of NUM_PERM_TEETH + 11 gives slot
                                                        // 10 here.
                                                        id -= NUM_PERM_TEETH;
                                                    }
                                                    //if it's not extracted then it can be seen
                                                    if (!extracted)
                                                    {
                                                        // A failure here is printed, and it also skips the
                                                        // crown override; paints still run below.
                                                        try
                                                        {
                                                            // Non-permanent teeth are written at j, followed by
                                                            // the crown check on the original extracted flag.
                                                            if (dt.DentitionState != EDentitionState.Permanent)
                                                            {
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                                // The original dt.Extracted is tested. Count > 1
                                                                // guards [1], and the crown writes override the
                                                                // visibility set above.
                                                                if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[j].getArray().Count > 1)
                                                                {
                                                                    // Passes when any paint code is crown-like or is a
                                                                    // countersink or bridge-pontic type.
                                                                    if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                    {
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Hide = false;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Type = Etooth_Adornments.CROWN;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].Hide = true;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                                // The same crown override applies to the permanent
                                                                // slot, guarded by that slot's Count > 1.
                                                                if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[id].getArray().Count > 1)
                                                                {
                                                                    // When this passes, the permanent slot's model 0 is
                                                                    // unhidden and typed CROWN, model 1 hidden, and both
                                                                    // flagged removed.
                                                                    if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                    {
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Hide = false;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Type = Etooth_Adornments.CROWN;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].Hide = true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch (Exception exEsw)
                                                        {
                                                            // Catches failures from both the general writes and
                                                            // the crown override.
                                                            string sw = exEsw.ToString();
                                                            // The camera setup and paints below still run for
                                                            // this tooth.
                                                            Console.WriteLine(sw);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // An extracted tooth with no paint codes is reset
                                                        // like a visible one. These writes are outside any
                                                        // try.
                                                        if (dt.DentitionState != EDentitionState.Permanent)
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                        }
                                                        else
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                        }
                                                    }
                                                    // get the aspect ratio of the window
                                                    float aspectRatio = m_teethWinForm.Width / (float)m_teethWinForm.Height;
                                                    // setup the camera to the aspect ratio
                                                    m_camera.SetupCamera(ref device, aspectRatio);
                                                    // The camera setup above repeats for each tooth in
                                                    // this non-mixed arch pass. A zero form height gives
                                                    // infinity or NaN, not an exception.
                                                    if (dt.DentitionState == EDentitionState.Permanent)
                                                    {
                                                        // An empty aPaints, which always holds on the
                                                        // extracted branch here, paints nothing.
                                                        foreach (PaintInformation pi in aPaints)
                                                        {
                                                            // A converted ID of NUM_PERM_TEETH + 2 leaves id at
                                                            // 1, so the slot passed is 2.
                                                            ApplyPaintTypes(dt, pi, id + 1);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Non-permanent teeth are painted by list position.
                                                        foreach (PaintInformation pi in aPaints)
                                                        {
                                                            // j + 1 is the 1-based list position of this entry.
                                                            ApplyPaintTypes(dt, pi, j + 1);
                                                        }
                                                    }
                                                }
                                                // j advances once per entry, keeping it equal to the
                                                // position in AllTeeth.
                                                j++;
                                            }
                                            // Leaves the level switch; no FillSceneGraph follows
                                            // on this path, and FullRender runs next.
                                            break;
                                        }
                                    // Whole-mouth 3D refresh for a partial update that is not
                                    // TeethModified, with no camera setup.
                                    case ELevel.ThreeDView:
                                        {
                                            // j is the list position of the current entry and the
                                            // slot for non-permanent teeth.
                                            int j = 0;
                                            // Reassigned from each tooth before it is read.
                                            bool extracted = false;

                                            // No SwitchTo3DView call precedes this, unlike
                                            // FullUpdate; threeDview is made current by assignment
                                            // alone.
                                            theView = threeDview;
                                            // Every entry in AllTeeth is visited in list order.
                                            foreach (DisplayTooth dt in m_mouthFilter.AllTeeth)
                                            {
                                                // Starting point for the recheck; the two steps
                                                // below can only clear it.
                                                extracted = dt.Extracted;
                                                // Captured once and used for the recheck, the length
                                                // test and the paint loops.
                                                PaintInformation[] aPaints = dt.PaintCodes;
                                                //redo the extracted check; it's not fully reliable and likes to be off a lot
                                                if (extracted)
                                                {
                                                    // The extracted flag is cleared when any paint code
                                                    // has Extracted, MissingToothNumber or Unerupted
                                                    // status.
                                                    foreach (PaintInformation paint in aPaints)
                                                    {
                                                        // Only these three chart statuses clear the flag in
                                                        // this first step.
                                                        if (paint.ChartStatus == PORep.EChartStatus.Extracted || paint.ChartStatus == PORep.EChartStatus.MissingToothNumber || paint.ChartStatus == PORep.EChartStatus.Unerupted)
                                                        {
                                                            // No break follows; later codes cannot set the flag
                                                            // back.
                                                            extracted = false;
                                                        }
                                                    }
                                                }
                                                // Any paint code clears the extracted flag, so it
                                                // survives only for a tooth with no paint codes.
                                                if (extracted && aPaints.Length > 0)
                                                {
                                                    // After this, only a tooth with no paint codes stays
                                                    // flagged extracted.
                                                    extracted = false;
                                                }

                                                // The conversion takes the list position cast to
                                                // short; -1 marks a permanent tooth with no slot.
                                                int id = ToothWindowIdConvert.To(dt.DentitionState, (short)j);
                                                // Mixed and non-mixed views place permanent teeth
                                                // differently; non-permanent teeth always use j.
                                                if (m_toothTypes == EToothView.Mixed)
                                                {
                                                    // In the mixed view, a permanent tooth's window ID
                                                    // only decides whether it is skipped.
                                                    if (dt.DentitionState == EDentitionState.Permanent)
                                                    {
                                                        // No window ID means no model: the tooth is skipped,
                                                        // with j still advanced.
                                                        if (id == -1)
                                                        {
                                                            // Advanced here because continue skips the loop's
                                                            // own increment.
                                                            j++;
                                                            // This tooth gets no writes and no paints.
                                                            continue;
                                                        }
                                                        // In the mixed view the slot is dt.ToothPosition
                                                        // minus one; position 5 uses slot 4.
                                                        id = (int)dt.ToothPosition;
                                                        // Position 1 maps to slot 0 and position 11 to slot
                                                        // 10.
                                                        id--;
                                                    }
                                                    //if it's not extracted then it can be seen
                                                    if (!extracted)
                                                    {
                                                        // A failure here is printed, and it also skips the
                                                        // crown override; paints still run below.
                                                        try
                                                        {
                                                            // Non-permanent teeth are written at j, followed by
                                                            // the crown check on the original extracted flag.
                                                            if (dt.DentitionState != EDentitionState.Permanent)
                                                            {
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                                // The original dt.Extracted is tested, not the
                                                                // rechecked flag. Count > 1 guards [1], and the
                                                                // crown writes override the visibility set above.
                                                                if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[j].getArray().Count > 1)
                                                                {
                                                                    // Passes when any paint code is crown-like or is a
                                                                    // countersink or bridge-pontic type.
                                                                    if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                    {
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Hide = false;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Type = Etooth_Adornments.CROWN;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].Hide = true;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                                // The same crown override applies to the permanent
                                                                // slot, guarded by that slot's Count > 1.
                                                                if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[id].getArray().Count > 1)
                                                                {
                                                                    // When this passes, the permanent slot's model 0 is
                                                                    // unhidden and typed CROWN, model 1 hidden, and both
                                                                    // flagged removed.
                                                                    if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                    {
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Hide = false;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Type = Etooth_Adornments.CROWN;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].Hide = true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch (Exception exEsw)
                                                        {
                                                            // Catches failures from the general writes and the
                                                            // crown override alike.
                                                            string sw = exEsw.ToString();
                                                            // The paint loop below still runs for this tooth.
                                                            Console.WriteLine(sw);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // An extracted tooth with no paint codes is reset
                                                        // like a visible one. These writes are outside any
                                                        // try.
                                                        if (dt.DentitionState != EDentitionState.Permanent)
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                        }
                                                        else
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                        }
                                                    }
                                                    // Paints take the 1-based slot and run even if the
                                                    // model writes above failed.
                                                    if (dt.DentitionState == EDentitionState.Permanent)
                                                    {
                                                        // A tooth that took the extracted branch has an
                                                        // empty aPaints, so nothing is painted for it.
                                                        foreach (PaintInformation pi in aPaints)
                                                        {
                                                            // id + 1 equals the tooth's ToothPosition in the
                                                            // mixed view.
                                                            ApplyPaintTypes(dt, pi, id + 1);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Non-permanent teeth are painted by list position.
                                                        foreach (PaintInformation pi in aPaints)
                                                        {
                                                            // The seventh entry, with j at 6, is painted as 7.
                                                            ApplyPaintTypes(dt, pi, j + 1);
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    // Non-mixed placement of permanent teeth starts from
                                                    // the converted window ID.
                                                    if (dt.DentitionState == EDentitionState.Permanent)
                                                    {
                                                        // No window ID means no model: the tooth is skipped,
                                                        // with j still advanced.
                                                        if (id == -1)
                                                        {
                                                            // Keeps j equal to the list position because
                                                            // continue skips the increment at the end.
                                                            j++;
                                                            // This tooth gets no writes and no paints.
                                                            continue;
                                                        }
                                                        // Non-mixed permanent slot: converted ID minus one
                                                        // minus NUM_PERM_TEETH. NUM_PERM_TEETH + 1 gives
                                                        // slot 0.
                                                        id--;
                                                        // A converted ID of NUM_PERM_TEETH + 12 gives slot
                                                        // 11 here.
                                                        id -= NUM_PERM_TEETH;
                                                    }
                                                    //if it's not extracted then it can be seen
                                                    if (!extracted)
                                                    {
                                                        // A failure here is printed, and it also skips the
                                                        // crown override; paints still run below.
                                                        try
                                                        {
                                                            // Non-permanent teeth are written at j, followed by
                                                            // the crown check on the original extracted flag.
                                                            if (dt.DentitionState != EDentitionState.Permanent)
                                                            {
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                                (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                                // The original dt.Extracted is tested. Count > 1
                                                                // guards [1], and the crown writes override the
                                                                // visibility set above.
                                                                if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[j].getArray().Count > 1)
                                                                {
                                                                    // Passes when any paint code is crown-like or is a
                                                                    // countersink or bridge-pontic type.
                                                                    if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                    {
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Hide = false;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][0].Type = Etooth_Adornments.CROWN;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[j][1].Hide = true;
                                                                    }
                                                                }
                                                            }
                                                            else
                                                            {
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                                (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                                // The same crown override applies to the permanent
                                                                // slot, guarded by that slot's Count > 1.
                                                                if (dt.Extracted && (theView.m_sceneGraph[0] as toothGroup)[id].getArray().Count > 1)
                                                                {
                                                                    // When this passes, the permanent slot's model 0 is
                                                                    // unhidden and typed CROWN, model 1 hidden, and both
                                                                    // flagged removed.
                                                                    if (IsPaintTypeCrown(dt.PaintCodes) || IsPaintTypeCrown_ToothExtracted(dt.PaintCodes))
                                                                    {
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = true;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Hide = false;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][0].Type = Etooth_Adornments.CROWN;
                                                                        (theView.m_sceneGraph[0] as toothGroup)[id][1].Hide = true;
                                                                    }
                                                                }
                                                            }
                                                        }
                                                        catch (Exception exEsw)
                                                        {
                                                            // Catches failures from both the general writes and
                                                            // the crown override.
                                                            string sw = exEsw.ToString();
                                                            // The paint loop below still runs for this tooth.
                                                            Console.WriteLine(sw);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // An extracted tooth with no paint codes is reset
                                                        // like a visible one. These writes are outside any
                                                        // try.
                                                        if (dt.DentitionState != EDentitionState.Permanent)
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                                        }
                                                        else
                                                        {
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][1].ToothRemoved = dt.Hidden;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = dt.Unerupted;
                                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                                        }
                                                    }
                                                    // Paints take the 1-based slot: for a permanent
                                                    // tooth, the converted ID minus NUM_PERM_TEETH.
                                                    if (dt.DentitionState == EDentitionState.Permanent)
                                                    {
                                                        // An empty aPaints, which always holds on the
                                                        // extracted branch here, paints nothing.
                                                        foreach (PaintInformation pi in aPaints)
                                                        {
                                                            // A converted ID of NUM_PERM_TEETH + 8 leaves id at
                                                            // 7, so the slot passed is 8.
                                                            ApplyPaintTypes(dt, pi, id + 1);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        // Non-permanent teeth are painted by list position.
                                                        foreach (PaintInformation pi in aPaints)
                                                        {
                                                            // j + 1 is the 1-based list position of this entry.
                                                            ApplyPaintTypes(dt, pi, j + 1);
                                                        }
                                                    }
                                                }
                                                // j advances once per entry, keeping it equal to the
                                                // position in AllTeeth.
                                                j++;
                                            }
                                            // Leaves the level switch; FullRender runs after the
                                            // reason switch.
                                            break;
                                        }
                                    // Levels without a case of their own get no tooth writes when
                                    // every tooth is refreshed.
                                    default:
                                        // Only the render after the outer switch runs for such a
                                        // level.
                                        break;
                                }
                            }
                        }
                        else
                        {
                            //reset all the data for this tooth
                            int j = 0;
                            // With no valid patient, every model [0] is reset and model [1] keeps
                            // its removed flag. SetupViews runs only after the loop.
                            foreach (DisplayTooth dt in m_mouthFilter.AllTeeth)
                            {
                                // The conversion takes the list position; -1 marks a permanent
                                // tooth with no slot.
                                int id = ToothWindowIdConvert.To(dt.DentitionState, (short)j);
                                // Even in this reset, a permanent tooth needs a window ID to get a
                                // slot.
                                if (dt.DentitionState == EDentitionState.Permanent)
                                {
                                    // No window ID means no model: the tooth is skipped, with j
                                    // still advanced.
                                    if (id == -1)
                                    {
                                        // Advanced here because continue skips the increment after
                                        // the try.
                                        j++;
                                        // This tooth's models are left as they are.
                                        continue;
                                    }
                                    // The non-mixed slot formula is used here even when the view
                                    // is mixed: converted ID minus one minus NUM_PERM_TEETH.
                                    id--;
                                    // A converted ID of NUM_PERM_TEETH + 4 gives slot 3, and
                                    // NUM_PERM_TEETH + 1 gives slot 0.
                                    id -= NUM_PERM_TEETH;
                                }
                                // Each tooth has its own try, so a failed reset is printed and the
                                // next tooth is still tried.
                                try
                                {
                                    // An empty scene graph skips the writes for every tooth
                                    // instead of failing at index 0.
                                    if (theView.m_sceneGraph.Count > 0)
                                    {
                                        // Non-permanent teeth are reset at their list position j.
                                        if (dt.DentitionState != EDentitionState.Permanent)
                                        {
                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ClearToothTreatments();
                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].SetDentition(dt.DentitionState);
                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].ToothRemoved = false;
                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].Unerupted = false;
                                            (theView.m_sceneGraph[0] as toothGroup)[j][0].TextureSet = false;
                                        }
                                        else
                                        {
                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ClearToothTreatments();
                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].SetDentition(dt.DentitionState);
                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].ToothRemoved = false;
                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].Unerupted = false;
                                            (theView.m_sceneGraph[0] as toothGroup)[id][0].TextureSet = false;
                                        }
                                    }
                                }
                                catch (Exception exEsw)
                                {
                                    // Catches a failure resetting this tooth; writes already made
                                    // for it stay.
                                    string sw = exEsw.ToString();
                                    // The loop moves on to the next tooth after printing.
                                    Console.WriteLine(sw);
                                }
                                // Advanced after the try, so a failed reset does not shift the
                                // next tooth's slot.
                                j++;
                            }
                            // Runs once after the reset loop, the only step besides that loop on
                            // the no-patient path, and before FullRender.
                            SetupViews();
                        }
                        // Ends PartialUpdate; FullRender runs next.
                        break;
                    }//end PartialUpdate
                #endregion
            }
            // FullRender runs for every reason, including ones not handled above, unless an
            // exception has already left the method.
            FullRender();
        }//end MouthUpdater
    }
}
