-- The stored procedures the business code calls (admin.p_sp_*), in the parameter order of their callers.
SET search_path = admin, public;

-- Text of an element of the procedure XML, NULL when absent or empty.
CREATE FUNCTION xml_text(doc xml, name text) RETURNS text LANGUAGE sql IMMUTABLE AS $$
  SELECT NULLIF((xpath('/Procedure/' || name || '/text()', doc))[1]::text, '')
$$;

-- The surface restoration flags (procedure_dat.sr: bits 0-7, sr_flagex: the higher bits) the XML's
-- <pitstring> and <cuspstring> name: pits OL, OR, OC, L, B, F and cusps M, D, F, L, comma separated;
-- NULL when the XML holds neither.
CREATE FUNCTION restoration_flags(pits text, cusps text) RETURNS integer LANGUAGE sql IMMUTABLE AS $$
  SELECT CASE WHEN pits IS NULL AND cusps IS NULL THEN NULL ELSE
    COALESCE((SELECT sum(DISTINCT CASE trim(s) WHEN 'OL' THEN 1 WHEN 'OR' THEN 2 WHEN 'OC' THEN 64
                WHEN 'L' THEN 128 WHEN 'B' THEN 256 WHEN 'F' THEN 512 ELSE 0 END)
              FROM regexp_split_to_table(upper(COALESCE(pits, '')), '[, ]') s), 0)::integer |
    COALESCE((SELECT sum(DISTINCT CASE trim(s) WHEN 'M' THEN 4 WHEN 'D' THEN 8 WHEN 'F' THEN 16
                WHEN 'L' THEN 32 ELSE 0 END)
              FROM regexp_split_to_table(upper(COALESCE(cusps, '')), '[, ]') s), 0)::integer END
$$;

-- Adds a procedure from the XML of a ProcedureContainerDTO (<Procedure><PatId>, <ADACode>, <Tooth>,
-- <Surface>, <proceduretype>, <ProvId>, <Amount>, <ProcDate>, ...), with its progress note; returns the
-- new procedure id (0 when the patient or the code is unknown).
CREATE PROCEDURE p_sp_addpatientprocedure(procxml text, note text, internationaltooth integer, INOUT procid integer DEFAULT NULL)
LANGUAGE plpgsql AS $$
DECLARE
  doc xml := procxml::xml;
  pat pat_dat%ROWTYPE;
  code proc_co2_dat%ROWTYPE;
  tooth text := xml_text(doc, 'Tooth');
  surf text := COALESCE(xml_text(doc, 'Surface'), '');
  srflags integer := COALESCE(restoration_flags(xml_text(doc, 'pitstring'), xml_text(doc, 'cuspstring')), 0);
BEGIN
  procid := 0;
  SELECT * INTO pat FROM pat_dat WHERE patid = xml_text(doc, 'PatId')::integer;
  SELECT * INTO code FROM proc_co2_dat WHERE adacode = xml_text(doc, 'ADACode');
  IF pat.patid IS NULL OR code.codeid IS NULL THEN
    RETURN;
  END IF;
  INSERT INTO procedure_dat (patid, guarid, chartstatus, date, createdate, proccodeid, providerid, amount,
                             rangestart, rangeend, surface, mesial, occlusal, distal, lingual, facial, classfive,
                             claimid, txcaseid, txcaseposition, txcasevistnumber,
                             history, donotbillins, sr, sr_flagex, authstatus, authstatus2)
  VALUES (pat.patid, pat.guarid,
          COALESCE(xml_text(doc, 'proceduretype')::smallint, 0),
          COALESCE(xml_text(doc, 'ProcDate')::timestamp, LOCALTIMESTAMP::date),
          LOCALTIMESTAMP,
          code.codeid,
          COALESCE(xml_text(doc, 'ProvId'), pat.provid1),
          COALESCE(xml_text(doc, 'Amount')::numeric, 0),
          CASE WHEN tooth ~ '^[0-9]+$' THEN tooth::smallint ELSE 0 END,
          CASE WHEN tooth ~ '^[0-9]+$' THEN tooth::smallint ELSE 0 END,
          surf,
          -- the surface flags its letters name (ProcedureContainer.SetSurfaces): M, O or I, D, L, B or F, 5
          (surf ~ 'M')::integer, surf ~ '[OI]', surf ~ 'D', surf ~ 'L', surf ~ '[BF]', surf ~ '5',
          COALESCE(xml_text(doc, 'ClaimId')::integer, 0),
          COALESCE(xml_text(doc, 'TxCaseId')::integer, 0),
          COALESCE(xml_text(doc, 'TxCaseIndex')::smallint, 0),
          COALESCE(xml_text(doc, 'TxVisit')::smallint, 0),
          COALESCE(xml_text(doc, 'InHistory')::boolean, false),
          COALESCE(xml_text(doc, 'DoNotBillInsurance')::boolean, false),
          srflags & 255, srflags & 768,
          COALESCE(xml_text(doc, 'PrimAuthStatus')::smallint, 0),
          COALESCE(xml_text(doc, 'SecAuthStatus')::smallint, 0))
  RETURNING procedureid INTO procid;
  IF COALESCE(note, '') <> '' THEN
    INSERT INTO notesprocprog_dat (type, noteid, text) VALUES (1, procid, note);
  END IF;
END $$;

-- Changes the procedure <ProcId> of the XML to the values the XML holds; a note given replaces its
-- progress note.
CREATE PROCEDURE p_sp_editpatientprocedure(procxml text, note text, internationaltooth integer)
LANGUAGE plpgsql AS $$
DECLARE
  doc xml := procxml::xml;
  id integer := xml_text(doc, 'ProcId')::integer;
  tooth text := xml_text(doc, 'Tooth');
  surf text := xml_text(doc, 'Surface');
  srflags integer := restoration_flags(xml_text(doc, 'pitstring'), xml_text(doc, 'cuspstring'));
BEGIN
  UPDATE procedure_dat p SET
    chartstatus = COALESCE(xml_text(doc, 'proceduretype')::smallint, p.chartstatus),
    date = COALESCE(xml_text(doc, 'ProcDate')::timestamp, p.date),
    proccodeid = COALESCE((SELECT codeid FROM proc_co2_dat WHERE adacode = xml_text(doc, 'ADACode')), p.proccodeid),
    providerid = COALESCE(xml_text(doc, 'ProvId'), p.providerid),
    amount = COALESCE(xml_text(doc, 'Amount')::numeric, p.amount),
    rangestart = CASE WHEN tooth ~ '^[0-9]+$' THEN tooth::smallint ELSE p.rangestart END,
    rangeend = CASE WHEN tooth ~ '^[0-9]+$' THEN tooth::smallint ELSE p.rangeend END,
    surface = COALESCE(surf, p.surface),
    -- a surface given sets its flags as p_sp_addpatientprocedure does
    mesial = COALESCE((surf ~ 'M')::integer, p.mesial), occlusal = COALESCE(surf ~ '[OI]', p.occlusal),
    distal = COALESCE(surf ~ 'D', p.distal), lingual = COALESCE(surf ~ 'L', p.lingual),
    facial = COALESCE(surf ~ '[BF]', p.facial), classfive = COALESCE(surf ~ '5', p.classfive),
    claimid = COALESCE(xml_text(doc, 'ClaimId')::integer, p.claimid),
    txcaseid = COALESCE(xml_text(doc, 'TxCaseId')::integer, p.txcaseid),
    txcaseposition = COALESCE(xml_text(doc, 'TxCaseIndex')::smallint, p.txcaseposition),
    txcasevistnumber = COALESCE(xml_text(doc, 'TxVisit')::smallint, p.txcasevistnumber),
    history = COALESCE(xml_text(doc, 'InHistory')::boolean, p.history),
    donotbillins = COALESCE(xml_text(doc, 'DoNotBillInsurance')::boolean, p.donotbillins),
    sr = COALESCE(srflags & 255, p.sr),
    sr_flagex = COALESCE((p.sr_flagex & ~1023) | (srflags & 768), p.sr_flagex),
    authstatus = COALESCE(xml_text(doc, 'PrimAuthStatus')::smallint, p.authstatus),
    authstatus2 = COALESCE(xml_text(doc, 'SecAuthStatus')::smallint, p.authstatus2)
  WHERE p.procedureid = id;
  IF COALESCE(note, '') <> '' THEN
    INSERT INTO notesprocprog_dat (type, noteid, text) VALUES (1, id, note)
    ON CONFLICT (noteid) DO UPDATE SET text = EXCLUDED.text;
  END IF;
END $$;

-- Deletes a procedure with its progress note, and logs who did.
CREATE PROCEDURE p_sp_deletepatientprocedure(procedureid integer, executinguser text)
LANGUAGE plpgsql AS $$
DECLARE
  p procedure_dat%ROWTYPE;
BEGIN
  DELETE FROM procedure_dat d WHERE d.procedureid = p_sp_deletepatientprocedure.procedureid RETURNING * INTO p;
  IF p.procedureid IS NOT NULL THEN
    DELETE FROM notesprocprog_dat WHERE noteid = p.procedureid;
    INSERT INTO deletelog (kind, entryid, patid, amount, deletedby) VALUES ('procedure', p.procedureid, p.patid, p.amount, executinguser);
  END IF;
END $$;

CREATE PROCEDURE p_sp_deleteadjustment(procedureid integer, executinguser text)
LANGUAGE plpgsql AS $$
DECLARE
  a adjustment_dat%ROWTYPE;
BEGIN
  DELETE FROM adjustment_dat d WHERE d.adjustmentid = procedureid RETURNING * INTO a;
  IF a.adjustmentid IS NOT NULL THEN
    INSERT INTO deletelog (kind, entryid, patid, amount, deletedby) VALUES ('adjustment', a.adjustmentid, a.patid, a.amount, executinguser);
  END IF;
END $$;

CREATE PROCEDURE p_sp_deletefinancelatecharge(procedureid integer, executinguser text)
LANGUAGE plpgsql AS $$
DECLARE
  c latepayment_dat%ROWTYPE;
BEGIN
  DELETE FROM latepayment_dat d WHERE d.paymentid = procedureid RETURNING * INTO c;
  IF c.paymentid IS NOT NULL THEN
    INSERT INTO deletelog (kind, entryid, patid, amount, deletedby) VALUES ('financelatecharge', c.paymentid, c.patid, c.amount, executinguser);
  END IF;
END $$;

-- An insurance or patient payment.
CREATE PROCEDURE p_sp_deletepayment(paymentid integer, executinguser text)
LANGUAGE plpgsql AS $$
DECLARE
  kind text;
  pat integer;
  amt numeric;
BEGIN
  DELETE FROM inspayment_dat d WHERE d.paymentid = p_sp_deletepayment.paymentid RETURNING 'inspayment', d.patid, d.amount INTO kind, pat, amt;
  IF kind IS NULL THEN
    DELETE FROM payment_dat d WHERE d.paymentid = p_sp_deletepayment.paymentid RETURNING 'payment', d.patid, d.amount INTO kind, pat, amt;
  END IF;
  IF kind IS NOT NULL THEN
    INSERT INTO deletelog (kind, entryid, patid, amount, deletedby) VALUES (kind, paymentid, pat, amt, executinguser);
  END IF;
END $$;

CREATE PROCEDURE p_sp_addpatientofficejournal(_patid integer, _refid integer, _contacttype integer, _provid text,
                                              _contactdate timestamp, _contacttime integer, _description text, _notetext text)
LANGUAGE sql AS $$
  INSERT INTO officejournal (patid, refid, contacttype, provid, contactdate, contacttime, description, notetext)
  VALUES (_patid, _refid, _contacttype, _provid, _contactdate, _contacttime, _description, _notetext);
$$;
