-- Stand-in for the program's Oracle database (schemas AZTECA and CWRCA), loaded into PostgreSQL.
-- The program's SQL is Oracle's and stays as it is: SYSDATE stands bare and "sysdate - N" means
-- N days. So the data lives in tables of schema cwdata, each AZTECA table is a view over its
-- table that adds a column sysdate (localtimestamp), and the operator timestamp - integer
-- subtracts days.
CREATE SCHEMA cwdata;
CREATE SCHEMA azteca;
CREATE SCHEMA cwrca;

CREATE FUNCTION public.minus_days(timestamp, integer) RETURNS timestamp
    LANGUAGE sql IMMUTABLE AS 'SELECT $1 - make_interval(days => $2)';
CREATE OPERATOR public.- (LEFTARG = timestamp, RIGHTARG = integer, FUNCTION = public.minus_days);

CREATE TABLE cwdata.requestattachment (
    id integer PRIMARY KEY,
    requestid integer NOT NULL,
    attachment varchar(200),
    datetimeattached timestamp
);
CREATE TABLE cwdata.request (
    requestid integer PRIMARY KEY,
    description varchar(200),
    datetimeinit timestamp,
    problemsid integer,
    status varchar(20)
);
CREATE TABLE cwdata.requestcomment (
    seqid integer PRIMARY KEY,
    requestid integer NOT NULL,
    comments varchar(2000)
);
CREATE TABLE cwrca.cw_rca (
    requestid integer NOT NULL,
    rcaid varchar(30) NOT NULL
);
-- Stored answers of inspection forms, one row per deficiency, read by customForms.GetDetails.
CREATE TABLE cwdata.formanswer (
    id integer PRIMARY KEY,
    deficiencyid integer NOT NULL,
    item integer, issue integer, status integer,
    length integer, width integer, depth integer,
    opt integer,
    notes varchar(2000)
);

CREATE VIEW azteca.requestattachment AS SELECT t.*, localtimestamp AS sysdate FROM cwdata.requestattachment t;
CREATE VIEW azteca.request AS SELECT t.*, localtimestamp AS sysdate FROM cwdata.request t;
CREATE VIEW azteca.requestcomment AS SELECT t.*, localtimestamp AS sysdate FROM cwdata.requestcomment t;

INSERT INTO cwdata.requestattachment VALUES
    (155615, 50101, 'before.jpg', localtimestamp - interval '30 days'),
    (155617, 50101, 'pothole.jpg', localtimestamp - interval '20 days'),
    (155618, 50102, 'slab.jpg', localtimestamp - interval '12 days'),
    (155620, 50104, 'crosswalk.jpg', localtimestamp - interval '5 days'),
    (155623, 50104, 'sketch.pdf', localtimestamp - interval '2 days'),
    (155624, 50102, 'after.jpg', localtimestamp - interval '1 day');

INSERT INTO cwdata.request VALUES
    (50101, 'Pothole', localtimestamp - interval '3 days', 101, 'OPEN'),
    (50102, 'Sidewalk defect', localtimestamp - interval '10 days', 102, 'ASSIGNED'),
    (50103, 'Damaged sign', localtimestamp - interval '4 days', 103, 'OPEN'),
    (50104, 'Pothole', localtimestamp - interval '40 days', 101, 'HOLD'),
    (50105, 'Pothole', localtimestamp - interval '2 days', 101, 'CLOSED'),
    (50106, 'Sidewalk defect', localtimestamp - interval '1 day', 102, 'IP');

INSERT INTO cwdata.requestcomment VALUES
    (3, 50102, 'Crew assigned'),
    (1, 50101, 'Reported by caller'),
    (2, 50101, 'Inspected, hole 7 cm deep');

INSERT INTO cwrca.cw_rca VALUES (50101, '7001');

INSERT INTO cwdata.formanswer VALUES
    (1, 1, 2, NULL, 1, NULL, NULL, 7, 31, 'Near curb'),
    (2, 2, NULL, 5, NULL, 12, 3, NULL, 20, NULL);
