-- A small practice to work with: the practice, two providers and a staff user, rights, procedure codes,
-- a fee schedule, definitions, and three patients of one family and one of another, with procedures.
SET search_path = admin, public;

INSERT INTO rscprac_dat (key, practitle, street, city, state, zip, phone, fiscalmonth)
VALUES ('-PR-', 'Lakeside Family Dental', '100 Main Street', 'Springfield', 'IL', '62701', '2175550100', 1);

-- Providers (type 1, class 0 primary, class 1 secondary) and a staff member (type 2); rscid is the user id.
INSERT INTO rscprov_dat (type, class, rscid, feeschedule, last, first, initial, title, street, city, state, zip, phone, specialty)
VALUES (1, 0, 'DR1', 1, 'Carter', 'Anne', 'M', 'DDS', '100 Main Street', 'Springfield', 'IL', '62701', '2175550101', 1),
       (1, 1, 'HY1', 1, 'Nguyen', 'Paul', '', 'RDH', '100 Main Street', 'Springfield', 'IL', '62701', '2175550102', 2),
       (2, 0, 'ADM', 1, 'Office', 'Admin', '', '', '100 Main Street', 'Springfield', 'IL', '62701', '2175550100', 0);

-- The user ADM holds every right (every EPermission number); DR1 the chart and procedure rights.
INSERT INTO userrights_dat (userid, permission) SELECT 'ADM', n FROM generate_series(1, 1000) n;
INSERT INTO userrights_dat (userid, permission) SELECT 'DR1', n FROM generate_series(1, 39) n;

INSERT INTO feeschednames_dat (feescheduleid, name) VALUES (1, 'Standard'), (2, 'Insurance PPO');

-- Procedure codes: treatment area 0 surface, 1 tooth, 2 mouth (EProcedureTreatmentArea); category as in def
-- type 16; paint type as in EPaintType (1 surface restoration, 7 solid crown, 10 root canal, 27 extraction).
INSERT INTO proc_co2_dat (codeid, adacode, abbrevdesc, description, category, treatmentarea, chartshow, laymandescription, paintid)
VALUES (1, 'D0120', 'PerOE', 'Periodic oral evaluation', 1, 2, 1, 'Checkup', 0),
       (2, 'D0274', '4BW', 'Bitewings - four radiographic images', 1, 2, 1, 'X-rays', 0),
       (3, 'D1110', 'Pro', 'Prophylaxis - adult', 2, 2, 1, 'Cleaning', 0),
       (4, 'D2140', 'Am1', 'Amalgam - one surface, primary or permanent', 3, 0, 1, 'Silver filling', 1),
       (5, 'D2391', 'C1P', 'Resin-based composite - one surface, posterior', 3, 0, 1, 'White filling', 1),
       (6, 'D2740', 'CrPC', 'Crown - porcelain/ceramic', 4, 1, 1, 'Crown', 7),
       (7, 'D3330', 'RCTM', 'Endodontic therapy, molar tooth', 5, 1, 1, 'Root canal', 10),
       (8, 'D7140', 'Ext', 'Extraction, erupted tooth or exposed root', 6, 1, 1, 'Tooth removal', 27);
SELECT setval(pg_get_serial_sequence('admin.proc_co2_dat', 'codeid'), 8);

INSERT INTO feesched_dat (proccodeid, feeschedid, amt, amt2)
SELECT codeid, 1, fee, fee FROM (VALUES (1, 55.00), (2, 70.00), (3, 95.00), (4, 140.00), (5, 165.00), (6, 1150.00), (7, 980.00), (8, 210.00)) f(codeid, fee)
UNION ALL
SELECT codeid, 2, round(fee * 0.8, 2), round(fee * 0.8, 2) FROM (VALUES (1, 55.00), (2, 70.00), (3, 95.00), (4, 140.00), (5, 165.00), (6, 1150.00), (7, 980.00), (8, 210.00)) f(codeid, fee);

-- Definitions (EDefType): 2 medical alerts, 9 adjustment types (+ debit, - credit), 16 procedure code categories.
INSERT INTO def_dat (type, defid, description) VALUES
  (2, 1, 'Penicillin allergy'), (2, 2, 'Diabetes'), (2, 3, 'Heart condition'),
  (9, 1, '+Finance charge'), (9, 2, '-Professional courtesy'), (9, 3, '-Insurance write-off'),
  (16, 1, 'Diagnostic'), (16, 2, 'Preventive'), (16, 3, 'Restorative'), (16, 4, 'Crowns'), (16, 5, 'Endodontics'), (16, 6, 'Oral Surgery');

INSERT INTO address_dat (addressid, street, city, state, zip, phone)
VALUES (1, '12 Oak Lane', 'Springfield', 'IL', '62702', '2175550123'),
       (2, '48 Elm Court', 'Springfield', 'IL', '62704', '2175550177');
SELECT setval(pg_get_serial_sequence('admin.address_dat', 'addressid'), 2);

-- The Smith family (guarantor John) and Maria Lopez; status 1 patient; each with the GUID a patient is given when added.
INSERT INTO pat_dat (patid, lastname, firstname, mi, prefname, provid1, provid2, isguarantor, isheadofhouse, status, guarid, email, addressid, chartnum, birthdate, guidid)
VALUES (1, 'Smith', 'John', 'A', 'Jack', 'DR1', 'HY1', true, true, 1, 1, 'john.smith@example.com', 1, 'SMI001', '1975-04-12', 'e560a5b7-f648-484b-8d98-4de035c7fcad'),
       (2, 'Smith', 'Mary', 'B', '', 'DR1', 'HY1', false, false, 1, 1, 'mary.smith@example.com', 1, 'SMI002', '1978-09-30', '1128fe89-3eb0-4506-a6e4-727edb71f19a'),
       (3, 'Smith', 'Tommy', '', '', 'DR1', 'HY1', false, false, 1, 1, '', 1, 'SMI003', '2012-06-05', '7f355f58-c6d7-40a5-aca7-50325eb8fe52'),
       (4, 'Lopez', 'Maria', 'C', '', 'DR1', 'HY1', true, true, 1, 4, 'maria.lopez@example.com', 2, 'LOP001', '1985-01-22', '51c0b49a-7b70-463b-836d-e2f066e6fc7f');
UPDATE pat_dat SET familyid = guarid, sex = CASE firstname WHEN 'Mary' THEN 2 WHEN 'Maria' THEN 2 ELSE 1 END, famPos = CASE firstname WHEN 'Tommy' THEN 3 WHEN 'Maria' THEN 1 ELSE 2 END;
SELECT setval(pg_get_serial_sequence('admin.pat_dat', 'patid'), 4);

-- Procedures: 102 completed, 105 treatment plan, 109 condition.
INSERT INTO procedure_dat (procedureid, patid, guarid, chartstatus, date, createdate, proccodeid, providerid, amount, rangestart, rangeend, surface, occlusal)
VALUES (1, 1, 1, 102, '2026-01-15', '2026-01-15', 1, 'DR1', 55.00, 0, 0, '', false),
       (2, 1, 1, 102, '2026-01-15', '2026-01-15', 3, 'HY1', 95.00, 0, 0, '', false),
       (3, 1, 1, 105, '2026-01-15', '2026-01-15', 5, 'DR1', 165.00, 30, 30, 'O', true),
       (4, 1, 1, 105, '2026-01-15', '2026-01-15', 6, 'DR1', 1150.00, 19, 19, '', false),
       (5, 2, 1, 102, '2026-02-03', '2026-02-03', 2, 'DR1', 70.00, 0, 0, '', false),
       (6, 2, 1, 109, '2026-02-03', '2026-02-03', 8, 'DR1', 0, 1, 1, '', false),
       (7, 4, 4, 105, '2026-03-10', '2026-03-10', 7, 'DR1', 980.00, 14, 14, '', false);
SELECT setval(pg_get_serial_sequence('admin.procedure_dat', 'procedureid'), 7);

INSERT INTO notesprocprog_dat (type, noteid, text) VALUES (1, 3, 'Recurrent decay on occlusal.');

INSERT INTO hhlinkpat_item (patid, critical, status) VALUES (1, 1, 1), (2, 0, 1);
INSERT INTO fullnotes (notetype, noteid, notetext) VALUES (66, 1, 'Penicillin allergy');

INSERT INTO options_dat (section, optionkey, optionvalue) VALUES ('FeeSchedule', 'OfficeDefault', '1'), ('General', 'DefaultBillingType', '1');
INSERT INTO def_dat (type, defid, description) VALUES (1, 1, 'Standard billing'), (1, 2, 'Insurance only'),
  (6, 1, 'Insurance payment'), (6, 2, 'Cash'), (6, 3, 'Check'), (6, 4, 'Credit card'),
  (26, 1, 'Radiology reports'), (26, 2, 'Periodontal charts'), (26, 3, 'Explanation of benefits'), (26, 4, 'Narrative');

-- Appointments: John's recall visit next month with a procedure slot for the composite (code 5).
INSERT INTO appt_dat (appointmentid, patientid, date, time, providerid, patientname, phone, appointreason, appointlen, codeid1, codetype1)
VALUES (1, 1, '2027-01-12', '09:30', 'DR1', 'Smith, John', '2175550123', 'Composite #30', 60, 5, 0),
       (2, 4, '2027-01-14', '14:00', 'DR1', 'Lopez, Maria', '2175550177', 'Root canal #14', 90, 7, 0);
SELECT setval(pg_get_serial_sequence('admin.appt_dat', 'appointmentid'), 2);

-- Dental insurance: the Smiths are covered by John's plan (insured 1 on plan 1): $1500 a year per person,
-- $50 standard deductible per person ($150 a family), preventive without deductible, coverage table 1.
INSERT INTO ins_dat (insid, insconame, groupname, groupnum, street, city, state, zip, phone, renewmonth, maxcovperson, maxcovfamily,
                     instableid, inscov, insflag, stddedperson, stddedfamily, prvdedperson, prvdedfamily, othdedperson, othdedfamily, feeschedule)
VALUES (1, 'Delta Dental PPO', 'Springfield Schools', 'SS-1001', '1 Insurance Plaza', 'Chicago', 'IL', '60601', '8005550199', 1, 1500, 4500,
        1, 0, 0, 50, 150, 0, 0, 50, 150, 2);
SELECT setval(pg_get_serial_sequence('admin.ins_dat', 'insid'), 1);
INSERT INTO insured_dat (insuredid, insplanid, inspartyid, idnum, ins) VALUES (1, 1, 1, 'DD123456789', 0);
-- The carrier's note (a note's id is its carrier's).
INSERT INTO notesinsurancetable_dat (noteid, text) VALUES (1, 'Crowns: pre-treatment estimate required.');
-- Coverage by code range; deductibletype 0 standard, 1 preventive, 2 other.
INSERT INTO instab2_dat (instabid, begproc, endproc, percentpay, deductibletype, name) VALUES
  (1, 'D0100', 'D0999', 100, 1, 'Diagnostic'),
  (1, 'D1000', 'D1999', 100, 1, 'Preventive'),
  (1, 'D2000', 'D2699', 80, 0, 'Basic restorative'),
  (1, 'D2700', 'D2999', 50, 2, 'Major restorative'),
  (1, 'D3000', 'D3999', 80, 0, 'Endodontics'),
  (1, 'D7000', 'D7999', 80, 0, 'Oral surgery');
UPDATE pat_dat SET prinsuredid = 1, prinsrelation = CASE patid WHEN 1 THEN 1 WHEN 2 THEN 2 ELSE 3 END WHERE guarid = 1;

-- The practice's default week: open Monday to Friday (recalls fall due on open days).
INSERT INTO pracsched_dat (isdefault, sundayopen, mondayopen, tuesdayopen, wednesdayopen, thursdayopen, fridayopen, saturdayopen)
VALUES (true, false, true, true, true, true, true, false);

-- John has the first medical alert (mask bit 0, Penicillin allergy) on his health history.
UPDATE pat_dat SET medalertmask1 = 1 WHERE patid = 1;

-- Document Center categories.
INSERT INTO dcdoccat_dat (id, name) VALUES (1, 'Narratives'), (2, 'Radiology reports'), (3, 'Explanation of benefits');
SELECT setval(pg_get_serial_sequence('admin.dcdoccat_dat', 'id'), 3);

-- John's treatment case (Presenter opens it with /ID1 /CASEID1): the composite on #30 in visit 1 and the
-- crown on #19 in visit 2, created (status 1).
INSERT INTO txcase_dat (txcaseid, patientid, priority, status, description, createdate, position, isdefault)
VALUES (1, 1, 0, 1, 'Treatment Plan', '2026-01-15', 0, false);
SELECT setval(pg_get_serial_sequence('admin.txcase_dat', 'txcaseid'), 1);
INSERT INTO txcasestatus_dat (modifieddate, status, comment, caseid) VALUES ('2026-01-15', 1, '', 1);
UPDATE procedure_dat SET txcaseid = 1, txcaseposition = procedureid - 3, txcasevistnumber = procedureid - 2 WHERE procedureid IN (3, 4);

-- Patient-education categories and topics (files in the data folder's pated\), linked to the codes
-- they explain (PELinkRecord.ProcId is the procedure code id).
INSERT INTO defpatedcat_dat (defid, description) VALUES (1, 'Preventive'), (2, 'Restorative');
INSERT INTO petopic_dat (topicid, categoryid, title, multimediafilename, topictype)
VALUES (1, 1, 'Brushing and flossing', 'Brushing.jpg', 2), (2, 2, 'Crowns', 'Crowns.jpg', 2);
SELECT setval(pg_get_serial_sequence('admin.petopic_dat', 'topicid'), 2);
INSERT INTO pelink_dat (procid, topicid) VALUES (3, 1), (6, 2);
