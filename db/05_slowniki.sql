-- Dictionaries of GardaRia: the organisational units (MPZ) of a company.

CREATE TABLE IF NOT EXISTS MPZ (
	ID_MPZ CHAR(36) NOT NULL PRIMARY KEY,
	ID_FIRMY CHAR(36) NOT NULL,
	NAZWA VARCHAR(200) NOT NULL,
	AKTYWNE CHAR(1) NOT NULL DEFAULT 'T',
	KEY MPZ_FIRMA (ID_FIRMY)
);

DELIMITER //

-- the units of a company (Data.Mpz): with P_WSZYSTKIE a first row with no unit stands for all of
-- them (the lists filter by unit, an empty value is no filter); P_AKTYWNE 'T' keeps the active ones,
-- NULL keeps all; no company is an error, as a call without P_ID_FIRMY fails
CREATE OR REPLACE PROCEDURE MPZ_LIST(IN P_ID_FIRMY CHAR(36), IN P_WSZYSTKIE BOOLEAN, IN P_AKTYWNE CHAR(1))
BEGIN
	IF P_ID_FIRMY IS NULL THEN
		SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'Nie wskazano firmy.';
	END IF;
	SELECT w.ID_MPZ, w.NAZWA, w.AKTYWNE FROM (
		SELECT CAST(NULL AS CHAR(36)) AS ID_MPZ, '-- Wszystkie --' AS NAZWA, 'T' AS AKTYWNE, 0 AS KOLEJNOSC FROM DUAL WHERE P_WSZYSTKIE
		UNION ALL
		SELECT m.ID_MPZ, m.NAZWA, m.AKTYWNE, 1 FROM MPZ m
		WHERE m.ID_FIRMY = P_ID_FIRMY AND (P_AKTYWNE IS NULL OR m.AKTYWNE = P_AKTYWNE)
	) w
	ORDER BY w.KOLEJNOSC, w.NAZWA;
END //

DELIMITER ;
